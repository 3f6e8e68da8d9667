/*
 * Preset for a small grey Export Details button bound to the Export action of the Application
 * controller, with an optional item id. Unlike most presets here, its parameterless constructor is
 * public.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class ExportButton : Button
    {
        public ExportButton()
        {
            this.Action = "Export";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Export Details";
            this.Controller = "Application";
            this.Icon = "fa-file-export";
            this.IconStyle = IconStyle.Regular;
            this.Small = true;
            this.Style = "secondary";
        }
        public ExportButton(int ItemId) : this()
        {
            this.ItemId = ItemId;
        }
    }
}
