/*
 * Preset for a grey View button with a solid binoculars icon. Unlike the Edit, Delete, Activate
 * and Deactivate presets, it is not marked Small; the constructors add controller, action and an
 * optional item id.
 */
using ApplicationCatalogue.UI.Tables.Enumerations;
using ApplicationCatalogue.UI.Tables.Models.Base;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class ViewButton : Button
    {
        internal ViewButton()
        {
            this.Action = "View";
            this.ButtonType = ButtonType.Button;
            this.Caption = "View";
            this.Icon = "fa-binoculars";
            this.IconStyle = IconStyle.Solid;
            this.Style = "secondary";
        }
        /// <summary>
        /// Chaining to the internal constructor first keeps the icon and style defaults while
        /// Action and Controller are replaced.
        /// </summary>
        public ViewButton(string Controller, string Action = "View") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        public ViewButton(int ItemId, string Controller, string Action = "View") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
    }
}
