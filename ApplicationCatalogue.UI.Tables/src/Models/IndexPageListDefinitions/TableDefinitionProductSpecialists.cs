/*
 * Builds the product specialist table: a mailto name link, indicators from
 * ProductSpecialistHelper, primary and secondary contact values, and a ProductSpecialists button
 * column. Its GetButtonColumn delegate picks which of activate or deactivate is visible from
 * LeftCompany and fixes the button order.
 */
using System.Net;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Helpers;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionProductSpecialists : BaseTableDefinition<ListProductSpecialist>
{
    #region Constructors
    public TableDefinitionProductSpecialists(IDataItems<ListProductSpecialist> DataItems) : base(DataItems)
    {
        AddColumn("Name", T =>
        {
            if (!string.IsNullOrWhiteSpace(T.EmailAddress))
                return "<a href=\"mailto:" + WebUtility.HtmlEncode(T.EmailAddress) + "\">" + WebUtility.HtmlEncode(T.ContactName) + "</a>";
            return WebUtility.HtmlEncode(T.ContactName);
        });
        
        AddColumn("External To Company?", true, T => ProductSpecialistHelper.GetIsExternalContractor(T));
        AddColumn("Left?", T => ProductSpecialistHelper.GetLeftIcon(T));
        AddColumn("User?", T => ProductSpecialistHelper.GetIsUserIcon(T));
        AddColumn("Primary Contact", T => T.PrimaryContactCount.ToString());
        AddColumn("Secondary Contact", T => T.SecondaryContact.ToString());
        
        var Col = AddEditViewDeleteColumn("ProductSpecialists", false);

        Col.GetButtonColumn = (Person, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton) =>
        {
            // Exactly one of the two shows: LeftCompany true makes Activate visible, false makes
            // Deactivate visible.
            ActivateButton.Visible = Person.LeftCompany;
            DeactivateButton.Visible = !Person.LeftCompany;
            // The buttons are interpolated, space-separated, in the order edit, view, delete,
            // activate, deactivate, so each button's string form is what appears in the cell.
            return $"{EditButton} {ViewButton} {DeleteButton} {ActivateButton} {DeactivateButton}";
        };
    }
    #endregion
}
