using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.AddEdit;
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
 /// <summary>
 /// Web servers reuse the shared web site tree building from BaseWebSiteAccess.
 /// </summary>
 public class AccessWebServer : BaseWebSiteAccess<AddEditWebServer, ListWebServer, DisplayWebServer, AddEditWebServer>
 {
  public AccessWebServer(IDataAccess DataAccess) : base(DataAccess) {}

  /// <summary>
  /// This runs the item procedure, not the edit procedure, because tables 3 and 4 carry the sites
  /// and bindings.
  /// </summary>
  protected override AddEditWebServer InternalRetrieveItemForEdit(int Id) {
   var Server = base.InternalRetrieveItemForEdit(Id);
   var ds = ExecuteStoredProcedure(RetrieveItemProcedureName, GetIdParameter(Id));

   // The server's own fields overwrite whatever the base edit retrieval put on the item.
   DataItemHelper.PopulateProperties(Server, ds.Tables[TableServerDetails]);
   PopulateWebSiteDetails(Server.WebSites, ds);

   return Server;
  }

  /// <summary>
  /// Populate the web sites, their bindings and their child items from the returned data
  /// </summary>
  /// <param name="WebSites"></param>
  /// <param name="Data"></param>
  private void PopulateWebSiteDetails(DataItems<IWebSite> WebSites, DataSet Data) {
   // get all Web Sites that have no parent;
   DataItemsHelper.PopulateItems(WebSites, Data.Tables[TableWebsites], R => R[FieldParentSiteId] == System.DBNull.Value);

   // get child IChildVirtualDirectoryOrApplications, will add to related web site below...
   var Children = Data.Tables[TableWebsites].AsEnumerable().Where(R => R[FieldParentSiteId] != System.DBNull.Value);

   // Only top-level sites, those with a null parent id, are walked. Nested directories and
   // applications hang beneath them.
   foreach (var webSite in WebSites) {
    // get bindings
    DataItemsHelper.PopulateItems(webSite.Bindings, Data.Tables[TableWebsiteBindings], R => R.Field<int>(FieldWebSiteId) == webSite.Id);

    // exit if no children...
    if (!Children.Any(R => R.Field<int>(FieldParentSiteId) == webSite.Id)) continue;

    // The child collection is created only when it is first needed, so a site with no children
    // keeps whatever ChildItems it had, which may be null.
    if (webSite.ChildItems == null) webSite.ChildItems = new DataItems<IChildVirtualDirectoryOrApplication>(typeof(ChildVirtualDirectoryOrApplication));

    // populate child items with child rows that have this server as parent...
    DataItemsHelper.PopulateItems(webSite.ChildItems, Children.Where(R => R.Field<int>(FieldParentSiteId) == webSite.Id));

    // because this is nested http://stackoverflow.com/questions/6971641/one-to-many-parents-and-their-children-too-deep-and-complex-to-use-linq
    // we're going to have to manually walk the tree....
    foreach (var child in webSite.ChildItems) {
     // Each direct child is expanded recursively from the same set of rows that have a parent.
     BuildWebSiteTree(Children, child);
    }
   }
  }

  /// <summary>
  /// Retrieve a single item
  /// </summary>
  /// <param name="Parameters"></param>
  /// <returns></returns>
  public override DisplayWebServer RetrieveItem(params IParameter[] Parameters) {
   // Tables 0 to 2 hold the server, its IP addresses and related applications. Tables 3 and 4 hold
   // sites and bindings for PopulateWebSiteDetails.
   var ds = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);
   var display = new DisplayWebServer();

   DataItemHelper.PopulateProperties(display, ds.Tables[TableServerDetails]);
   DataItemsHelper.PopulateItems(display.IPAddresses, ds.Tables[TableServerIPDetails]);
   DataItemsHelper.PopulateItems(display.RelatedApplications, ds.Tables[TableRelatedApplications]);

   PopulateWebSiteDetails(display.WebSites, ds);

   return display;
  }

  /// <summary>
  /// For list views, table 2 is filtered to top-level sites on each server so that child
  /// directories are not listed as separate sites; table 3 holds the sites' bindings.
  /// </summary>
  protected override void SetCustomPropertiesListItems(DataItems<ListWebServer> ListItems, DataSet Data) {
   base.SetCustomPropertiesListItems(ListItems, Data);

   foreach (var listWebServer in ListItems) {
    // add in IP Addresses
    DataItemsHelper.PopulateItems(listWebServer.IPAddresses, Data.Tables[1], R => R.Field<int>(FieldServerId) == listWebServer.Id);
    DataItemsHelper.PopulateItems(listWebServer.WebSites, Data.Tables[2], R => R.Field<int>(FieldServerId) == listWebServer.Id && R[FieldParentSiteId] == System.DBNull.Value);
    foreach (var webSite in listWebServer.WebSites)
     DataItemsHelper.PopulateItems(webSite.Bindings, Data.Tables[3], R => R.Field<int>(FieldWebSiteId) == webSite.Id);
   }
  }
 }
}
