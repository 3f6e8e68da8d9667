/*
 * Green link-style button that toggles the modal named by ModalId through JavaScript instead of
 * navigating, and carries the id of the item it applies to.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class AddLink : Button
    {
        public AddLink(string Caption, string ModalId, int ItemId)
        {
            this.Caption = Caption;
            this.Icon = "fa-link";
            this.IconStyle = IconStyle.Regular;
            this.ItemId = ItemId;
            this.LinksToJavaScript = true;
            this.ModalId = ModalId;
            this.Style = "success";
            this.ToggleModal = true;
        }
    }
}
