/*
 * Builds the database server table from the standard server columns, a bullet-free list of
 * instance names and a DatabaseServer button column with its activate and deactivate buttons
 * hidden.
 */
using System.Linq;
using System.Net;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionDatabaseServer : BaseServerTableDefinition<ListDatabaseServer>
{
    public TableDefinitionDatabaseServer(IDataItems<ListDatabaseServer> DataItems) : base(DataItems)
    {
        AddStandardColumns(true);

        AddColumn("Instances", T =>
        {
            var Display = "<ul class=\"no-bullets\">";
            // A server with no instances renders an empty list.
            Display += string.Join("", T.Instances.Select(I => "<li>" + WebUtility.HtmlEncode(I.InstanceName) + "</li>"));
            Display += "</ul>";
            return Display;
        });

        var Col = AddEditViewDeleteColumn("DatabaseServer", false);
        Col.ActivateButton.Visible = false;
        Col.DeactivateButton.Visible = false;
    }
}
