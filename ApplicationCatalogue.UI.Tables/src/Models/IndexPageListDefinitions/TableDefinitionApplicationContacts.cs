/*
 * Defines the contacts index table, where each column maps a list row to HTML cell text and a
 * button column is built for the Contacts controller. Names and email addresses are HTML-encoded
 * before insertion, while icon cells come from the contact helper extensions.
 */
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Helpers;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;
using System.Net;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions
{
    public class TableDefinitionApplicationContacts : BaseTableDefinition<ListApplicationContact>
    {
        public TableDefinitionApplicationContacts(IDataItems<ListApplicationContact> DataItems) : base(DataItems)
        {
            // A blank or whitespace email falls back to plain encoded text with no mailto link.
            AddColumn(ColumnHeading: "Name", T => !string.IsNullOrWhiteSpace(T.EmailAddress) ? $"<a href=\"mailto:{WebUtility.HtmlEncode(T.EmailAddress)}\">{WebUtility.HtmlEncode(T.ContactName)}</a>" : WebUtility.HtmlEncode(T.ContactName));
            AddColumn(ColumnHeading: "External To Company?", true, T => T.ExternalContractor.GetDisplayValueAsString());
            AddColumn(ColumnHeading: "Left?", T => T.GetLeftIcon());
            AddColumn(ColumnHeading: "User?", T => T.GetIsUserIcon());
            AddColumn(ColumnHeading: "Primary Contact", T => T.PrimaryContactCount.ToString());
            AddColumn(ColumnHeading: "Secondary Contact", T => T.SecondaryContact.ToString());

            ButtonColumn<ListApplicationContact> ButtonColumn;

            ButtonColumn = AddEditViewDeleteColumn(ControllerName: "Contacts");
            ButtonColumn.GetButtonColumn = (T, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton) =>
            {
                // Exactly one of Activate and Deactivate is visible, chosen by LeftCompany:
                // Activate for contacts who left, Deactivate otherwise.
                ActivateButton.Visible = T.LeftCompany;
                DeactivateButton.Visible = !T.LeftCompany;

                // Fixed button order: Edit, View, Delete, then the status toggle.
                return $"{EditButton} {ViewButton} {DeleteButton} {ActivateButton} {DeactivateButton}";
            };
        }
    }
}
