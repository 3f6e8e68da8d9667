/*
 * Preset for a small green Activate button with a regular-style lightbulb icon. The public
 * constructors layer the controller, the action and optionally an item id over the internal
 * defaults.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class ActivateButton : Button
    {
        internal ActivateButton()
        {
            this.Action = "Activate";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Activate";
            this.Icon = "fa-lightbulb-on";
            this.IconStyle = IconStyle.Regular;
            this.Small = true;
            this.Style = "success";
        }
        /// <summary>
        /// Chaining to the internal constructor first keeps the icon and style, so only Action and
        /// Controller change here.
        /// </summary>
        public ActivateButton(string Controller, string Action = "Activate") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        public ActivateButton(int ItemId, string Controller, string Action = "Activate") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
    }
}
