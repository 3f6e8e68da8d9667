/*
 * Loads one web site for editing or display. Edit data comes from three tables: the site itself,
 * its server's id and name, and its bindings. Display data calls RetrieveWebsite, reads the site,
 * its bindings and related applications, and then builds the nested child directory or application
 * tree from table 2 using the base's BuildWebSiteTree.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using System.Data;
using System.Linq;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 public class AccessWebSite : BaseWebSiteAccess<AddEditWebSite, ListWebSite, DisplayWebSite, AddEditWebSite>
 {
  public AccessWebSite(IDataAccess DataAccess) : base(DataAccess) {}

  protected override AddEditWebSite InternalRetrieveItemForEdit(int Id) {
   var WebSite = base.InternalRetrieveItemForEdit(Id);
   var ds = ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id));

   DataItemHelper.PopulateProperties(WebSite, ds.Tables[0]);

   // Table 1 must have at least one row, or this throws.
   var Server = ds.Tables[1].Rows[0];

   // The server's id and name come from table 1.
   WebSite.ServerId = Server.Field<int>("Id");
   WebSite.ServerName = Server.Field<string>("ServerName");

   DataItemsHelper.PopulateItems(WebSite.Bindings, ds.Tables[2]);

   return WebSite;
  }

  public override DisplayWebSite RetrieveItem(params IParameter[] Parameters) {
   var WebSite = new DisplayWebSite();
   var ds = ExecuteStoredProcedure("RetrieveWebsite", Parameters);

   // Populate website details
   DataItemHelper.PopulateProperties(WebSite, ds.Tables[0].Rows[0]);
   DataItemsHelper.PopulateItems(WebSite.Bindings, ds.Tables[1]);
   DataItemsHelper.PopulateItems(WebSite.RelatedApplications, ds.Tables[3]);

   // With no child rows, ChildItems is not set here and the site is returned as is.
   if (ds.Tables[2].Rows.Count == 0) return WebSite;

   WebSite.ChildItems = new DataItems<IChildVirtualDirectoryOrApplication>(typeof(ChildVirtualDirectoryOrApplication));

   // populate the top items
   var Children = ds.Tables[2].AsEnumerable().Where(R => R[FieldParentSiteId] != System.DBNull.Value);
   // Only rows whose parent is this site become top items. Deeper rows stay in Children so
   // BuildWebSiteTree can attach them under their own parents.
   var TopItems = Children.Where(R => R.Field<int>(FieldParentSiteId) == WebSite.Id);

   // When child rows exist but none point at this site, the error is logged and ChildItems is left
   // created but empty.
   if (!TopItems.Any()) {
    Logger.Error($"RetrieveWebsite returned chlid rows for {WebSite.Id} but DataTable[2] contains no rows that have this server as it's parent");
    return WebSite;
   }

   DataItemsHelper.PopulateItems(WebSite.ChildItems, TopItems);

   // Every top item gets the full set of child rows, so its descendants can be found at any depth.
   foreach (var child in WebSite.ChildItems) {
    BuildWebSiteTree(Children, child);
   }

   return WebSite;
  }
 }
}
