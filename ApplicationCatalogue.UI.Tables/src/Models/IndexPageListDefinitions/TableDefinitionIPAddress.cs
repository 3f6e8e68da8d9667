/*
 * Defines the IP address table, marking fixed IPv4 addresses with a trailing asterisk and setting
 * the footer to FixedIPAddressFooter. When View is false it adds a button column whose edit button
 * opens the #mdlAddEditIPAddress modal through JavaScript and carries the row serialized as JSON.
 */
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionIPAddress : BaseTableDefinition<IIPAddress>
{
    #region Constructors
    public TableDefinitionIPAddress(IDataItems<IIPAddress> DataItems, bool View) : base(DataItems)
    {
        AddColumn("IPV4 Address", T =>
        {
            var Address = T.IPAddressV4;
            if (T.FixedIPAddress) Address += "*";
            return Address;
        });

        AddColumn("IPV6 Address", T => T.IPAddressV6);

        if (!View)
        {
            var Col = AddEditViewDeleteColumn("IPAddress", false);
            Col.HideCaption = false;
            Col.DeleteButton.LinksToJavaScript = true;
            Col.EditButton.AdditionalStyles.Add("edit-ip-address");
            Col.EditButton.ToggleModal = true;
            Col.EditButton.ModalId = "#mdlAddEditIPAddress";
            Col.EditButton.LinksToJavaScript = true;
            Col.ViewButton.Visible = false;

            Col.SetButtonState = (IPAddress, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton) =>
            {
                // The key is added only when absent and then overwritten, so running this on a
                // button that already holds it does not throw on a duplicate key.
                if (!EditButton.DataItems.ContainsKey("item-to-edit"))
                    EditButton.DataItems.Add("item-to-edit", "");
                EditButton.DataItems["item-to-edit"] = JSONStringify(IPAddress);
            };
        }
        // In edit mode the datatable is not initialised automatically.
        DoNotAutomaticallyInitialiseDatatable = !View;
        TableId = "tblIPAddresses";
        TableFooter = FixedIPAddressFooter;
    }
    #endregion
}
