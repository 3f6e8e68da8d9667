/*
 * Green Save button marked with the submit button type and a floppy-disk icon; it sets no
 * controller or action.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class SaveButton : Button
    {
        public SaveButton()
        {
            this.ButtonType = ButtonType.Submit;
            this.Caption = "Save";
            this.Icon = "fa-floppy-disk";
            this.IconStyle = IconStyle.Regular;
            this.Style = "success";
        }
    }
}
