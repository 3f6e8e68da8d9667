/*
 * Shows related applications by HTML-encoded name, with an Application button column whose edit
 * and delete buttons are hidden, leaving the remaining buttons such as view.
 */
using System.Net;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionRelatedApplications : BaseTableDefinition<RelatedApplication>
{
    public TableDefinitionRelatedApplications(IDataItems<RelatedApplication> DataItems) : base(DataItems)
    {
        AddColumn("Application", I => WebUtility.HtmlEncode(I.ApplicationName));

        var ButtonCol = AddEditViewDeleteColumn("Application", false);
        ButtonCol.EditButton.Visible = false;
        ButtonCol.DeleteButton.Visible = false;
    }
}
