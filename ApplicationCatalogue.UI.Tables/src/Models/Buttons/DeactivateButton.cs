/*
 * Preset for a small red Deactivate button with a regular-style lightbulb icon, the counterpart of
 * the Activate preset. The public constructors add the controller, the action and an optional item
 * id.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class DeactivateButton : Button
    {
        internal DeactivateButton()
        {
            this.Action = "Deactivate";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Deactivate";
            this.Icon = "fa-lightbulb";
            this.IconStyle = IconStyle.Regular;
            this.Small = true;
            this.Style = "danger";
        }
        public DeactivateButton(string Controller, string Action = "Deactivate") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        /// <summary>
        /// ItemId is set after the chained constructor has applied the action and controller.
        /// </summary>
        public DeactivateButton(int ItemId, string Controller, string Action = "Deactivate") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
    }
}
