/*
 * Preset for a small grey Import button. Its constructors chain from controller and action, to
 * item id, to a custom caption, each layer setting one more value over the internal defaults.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class ImportButton : Button
    {
        internal ImportButton()
        {
            this.Action = "Import";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Import";
            this.Icon = "fa-file-import";
            this.IconStyle = IconStyle.Regular;
            this.Small = true;
            this.Style = "secondary";
        }
        public ImportButton(string Controller, string Action = "Import") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        public ImportButton(int ItemId, string Controller, string Action = "Import") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
        /// <summary>
        /// Caption is set last so it replaces the default Import caption applied by the chained
        /// constructors.
        /// </summary>
        public ImportButton(string Caption, int ItemId, string Controller, string Action = "Import") : this(ItemId, Controller, Action) 
        {
            this.Caption = Caption;
        }
    }
}
