/*
 * Provides static factory methods that build the table definitions for index pages. Each method
 * takes a typed item collection and returns a new definition object constructed from it, in some
 * cases with a flag. Two method names, ApplicationContacts and Databases, are overloaded, and the
 * element type of the argument decides which overload runs. The interface-based Databases overload
 * copies its items into a new collection and then hands off to the ListDatabase overload.
 */
using System.Collections.Generic;
using System.Linq;

using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.UI.Tables.Models.Base;

using ApplicationCatalogue.Models.Lists;
using Data.Access.Interfaces;
using Data.Access.Models;
using ApplicationCatalogue.Models.ReferenceTables;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

namespace ApplicationCatalogue.UI.Tables.Models
{
    /// <summary>
    /// The constructor is private and nothing here creates an instance, so the class only holds the
    /// static factory methods.
    /// </summary>
    public class IndexPageTables : BaseTableDefinition<BaseListItem>
    {
        //--------------------------------------------------

        private IndexPageTables(IDataItems<BaseListItem> Items) : base(Items)
        {
        }

        //--------------------------------------------------

        public static TableDefinitionProductSpecialists ApplicationContacts(IDataItems<ListProductSpecialist> DataItems) { return new TableDefinitionProductSpecialists(DataItems); }

        /// <summary>
        /// The compile-time type of the argument selects this overload over the one above it, so
        /// the same name returns a different table type.
        /// </summary>
        public static TableDefinitionApplicationContactsApplicationList ApplicationContacts(IDataItems<IProductSpecialist> DataItems) { return new TableDefinitionApplicationContactsApplicationList(DataItems); }

        public static TableDefinitionRelatedApplications AssociatedApplications(IDataItems<RelatedApplication> DataItems) { return new TableDefinitionRelatedApplications(DataItems); }

        public static TableDefinitionDatabases Databases(IDataItems<IDatabase> DataItems)
        {
            // A fresh ListDatabase collection is filled so that the ListDatabase overload below
            // can be reused; an empty input gives an empty table.
            IDataItems<ListDatabase> LocalDatabases = new DataItems<ListDatabase>();
            // The explicit cast throws InvalidCastException for any item whose runtime type is not
            // ListDatabase, and AddRange runs the deferred Select at this point.
            LocalDatabases.AddRange(DataItems.Select(I => (ListDatabase)I));
            return Databases(LocalDatabases);
        }

        public static TableDefinitionDatabases Databases(IDataItems<ListDatabase> DataItems) { return new TableDefinitionDatabases(DataItems); }

        public static TableDefinitionDatabaseServer DatabaseServer(IDataItems<ListDatabaseServer> DataItems) { return new TableDefinitionDatabaseServer(DataItems); }

        /// <summary>
        /// The edit and view variants differ only in the flag they pass, false here and true for
        /// the view table.
        /// </summary>
        public static TableDefinitionIPAddress IPAddressForEdit(IDataItems<IIPAddress> DataItems) { return new TableDefinitionIPAddress(DataItems, false); }

        public static TableDefinitionIPAddress IPAddressForView(IDataItems<IIPAddress> DataItems) { return new TableDefinitionIPAddress(DataItems, true); }

        public static TableDefinitionServerBinding SiteBindings(IDataItems<IDisplayServerBinding> DataItems) { return new TableDefinitionServerBinding(DataItems); }

        public static TableDefinitionSolutions Solutions(IDataItems<ListSolution> DataItems, bool SecureConnection) { return new TableDefinitionSolutions(DataItems, SecureConnection); }

        public static TableDefinitionVirtualMachineHosts VirtualMachineHosts(IDataItems<ListVirtualMachineHost> DataItems) { return new TableDefinitionVirtualMachineHosts(DataItems); }

        public static TableDefinitionWebServers WebServers(IDataItems<ListWebServer> DataItems) { return new TableDefinitionWebServers(DataItems); }

        public static TableDefinitionWebsiteChildApplicationOrVirtualDirectories ChildItems(IDataItems<IChildVirtualDirectoryOrApplication> DataItems) { return new TableDefinitionWebsiteChildApplicationOrVirtualDirectories(DataItems); }

        //--------------------------------------------------
    }
}
