/*
 * Builds the application server table: a role icon and text column, then the standard server
 * columns. The base gets null data, and items are supplied later through Data, which reads and
 * writes DataItems.
 */
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionServers : BaseServerTableDefinition<ListApplicationServer>
{
    public TableDefinitionServers() : base(null)
    {
        AddColumn("Server Role", S => $"<i class=\"{EnumHelper.GetDisplayStyle(S.Role)} me-1\"></i>" + EnumHelper.GetDisplayString(S.Role));
        AddStandardColumns(true);
    }

    public Data.Access.Interfaces.IDataItems<ListApplicationServer> Data { get => DataItems; set => DataItems = value; }
}
