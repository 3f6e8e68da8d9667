/*
 * Reset-type button with a rotate-left icon; it sets no controller, action or style.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class ResetButton : Button
    {
        public ResetButton()
        {
            this.ButtonType = ButtonType.Reset;
            this.Caption = "Reset";
            this.Icon = "fa-rotate-left";
            this.IconStyle = IconStyle.Regular;
        }
    }
}
