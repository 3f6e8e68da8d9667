/*
 * Preset for a grey Cancel button that defaults to the Index action of the given controller,
 * optionally for a specific item id.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class CancelButton : Button
    {
        /// <summary>
        /// Sets neither Action nor Small, unlike most presets here; the public constructors supply
        /// the action.
        /// </summary>
        internal CancelButton()
        {
            this.ButtonType = ButtonType.Button;
            this.Caption = "Cancel";
            this.Icon = "fa-ban";
            this.IconStyle = IconStyle.Regular;
            this.Style = "secondary";
        }
        public CancelButton(int ItemId, string Controller, string Action = "Index") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
        public CancelButton(string Controller, string Action = "Index") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
    }
}
