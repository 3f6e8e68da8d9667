/*
 * Preset for a small Edit button with a pen icon. It sets no Style, so its colour is whatever
 * Button defaults to; the constructors add controller, action and item id.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class EditButton : Button
    {
        internal EditButton()
        {
            this.Action = "Edit";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Edit";
            this.Icon = "fa-pen-to-square";
            this.IconStyle = IconStyle.Regular;
            this.Small = true;
        }
        /// <summary>
        /// Action and Controller replace the internal defaults applied by the chained constructor.
        /// </summary>
        public EditButton(string Controller, string Action = "Edit") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        public EditButton(int ItemId, string Controller, string Action = "Edit") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
    }
}
