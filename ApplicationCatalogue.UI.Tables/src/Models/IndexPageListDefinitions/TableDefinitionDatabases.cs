/*
 * Lays out the database table: encoded name, instance type, replication flag, formatted usage
 * count, and a Database button column plus a footer.
 */
using System.Net;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionDatabases : BaseTableDefinition<ListDatabase>
{
    #region Constructors
    public TableDefinitionDatabases(IDataItems<ListDatabase> DataItems) : base(DataItems)
    {
        AddColumn("Database Name", I => WebUtility.HtmlEncode(I.DatabaseName));
        AddInstanceTypeColumn();
        AddColumn("Replicated?", I => I.IsReplicated.GetDisplayValueAsString());
        // The format #,##0 groups thousands, so 1234 shows as 1,234 under a culture using commas,
        // and zero shows as 0.
        AddColumn("Number of Applications Using this Database", I => I.UsageCount.ToString("#,##0"));

        var Col = AddEditViewDeleteColumn("Database", false);
        Col.SetButtonState = (Database, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton) =>
        {
            // The hook is given each row's database; a usage count of 1 or more disables that
            // row's delete button.
            DeleteButton.Disabled = Database.UsageCount > 0;
        };
        TableFooter = "Deleting a database here will not delete the actual database.";
    }
    #endregion
}
