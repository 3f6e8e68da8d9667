/*
 * Child node for a database instance. Its constructor takes Icon from the database server role's
 * display style and creates ChildItems, given typeof(DatabaseChildItem), so the children list
 * starts non-null.
 */
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Models;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.Models.Lists.ApplicationServerListItems;

public sealed class DatabaseInstanceChildItem: BaseListChildItem {
    public DatabaseInstanceChildItem() {
        Icon = ServerRole.DatabaseServer.GetDisplayStyle();
        ChildItems = new DataItems<IListChildItem>(typeof(DatabaseChildItem));
    }
}
