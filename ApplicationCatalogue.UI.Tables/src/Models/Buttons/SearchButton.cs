/*
 * Grey "Search..." button styled as an input-group add-on through the input-group-text class, with
 * a magnifying-glass icon and no button type, controller or action set.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class SearchButton : Button
    {
        public SearchButton()
        {
            this.AdditionalStyles.Add("input-group-text");
            this.Caption = "Search...";
            this.Icon = "fa-magnifying-glass";
            this.IconStyle = IconStyle.Regular;
            this.Style = "secondary";
        }
    }
}
