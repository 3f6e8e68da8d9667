/*
 * Shows a website's virtual directories and applications as one flat table. Before rendering,
 * InternalPreRenderData walks each top-level item and, through FlattenTree, every descendant,
 * adding clones whose names carry their full parent path, then swaps DataItems for that flat list.
 */
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;
using Data.Access.Models;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionWebsiteChildApplicationOrVirtualDirectories : BaseTableDefinition<IChildVirtualDirectoryOrApplication>
{
    #region Private Properties
    private readonly IDataItems<IChildVirtualDirectoryOrApplication> _flattenedTree = new DataItems<IChildVirtualDirectoryOrApplication>();
    #endregion

    #region Helper Methods
    private void FlattenTree(IChildVirtualDirectoryOrApplication Parent, IChildVirtualDirectoryOrApplication Item)
    {
        var NewItem = (ChildVirtualDirectoryOrApplication)Item.Clone();
        // Each clone's name is prefixed with its parent's already-prefixed name, so under a
        // top-level item named site a child app becomes site/app and its child sub becomes
        // site/app/sub.
        NewItem.Name = Parent.Name + @"/" + NewItem.Name;
        _flattenedTree.Add(NewItem);
        if ((NewItem.ChildNodes?.Count ?? 0) == 0)
            return;

        foreach (var Child in NewItem.ChildNodes)
            FlattenTree(NewItem, Child);
    }
    #endregion

    #region Overridden Methods
    protected override void InternalPreRenderData()
    {
        base.InternalPreRenderData();
        foreach (var Item in DataItems)
        {
            // Top-level items are cloned without renaming, so their names stay as given.
            _flattenedTree.Add((IChildVirtualDirectoryOrApplication)Item.Clone());
            if ((Item.ChildNodes?.Count ?? 0) == 0)
                continue;

            foreach(var Child in Item.ChildNodes)
                FlattenTree(Item, Child);
        }
        // From here the rows come from the flattened clones rather than the items passed to the
        // constructor.
        DataItems = _flattenedTree;
    }
    #endregion

    #region Constructors
    public TableDefinitionWebsiteChildApplicationOrVirtualDirectories(IDataItems<IChildVirtualDirectoryOrApplication> DataItems) : base(DataItems)
    {
        AddColumn("Name", I => I.Name);
        AddColumn("Virtual Directory or Application", I => "<i class=\"" + I.NodeType.GetDisplayStyle() + " me-1\"></i> " + I.NodeType.GetDisplayString());
        AddColumn("Physical Path", I => I.PhysicalPath);

        AddEditViewDeleteColumn("WebSite", false);
    }
    #endregion
}
