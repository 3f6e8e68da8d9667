/*
 * Loads application records through stored procedures and shapes them into display, edit, list and
 * export models. RetrieveItem runs one procedure and reads a multi-table result, using the TableId
 * constants as table positions. For each instance type it builds server lists. Database servers
 * then get instance-and-database children, and web servers get a site tree nested by parent site
 * id. CanDelete asks a dependency-check procedure, and list items receive their contacts by
 * filtering the specialist table on application id.
 */
using System;
using System.Data;
using System.Linq;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.Lists.ApplicationServerListItems;
using ApplicationCatalogue.Models.ReferenceTables;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.DataAccess.DataAccess {
    public class AccessApplication : BaseDataAccess<AddEditApplication, ListApplication, DisplayApplication, AddEditApplication> {

        /// <summary>
        /// Positions of the result tables from the item procedure; they must follow the procedure's
        /// table order, or rows land in the wrong collection. Index 1 is also read from the list
        /// data set in SetCustomPropertiesListItems.
        /// </summary>
        private const int TableIdApplicationDetails = 0;
        private const int TableIdProductSpecialists = 1;
        private const int TableIdApplicationServers = 2;
        private const int TableIdProjectsThatDependOnThisProject = 3;
        private const int TableIdProjectsThatThisProjectDependsOn = 4;
        private const int TableIdDotNetVersions = 5;
        private const int TableIdApplicationDatabaseInstances = 6;
        private const int TableIdApplicationDatabases = 7;
        private const int TableIdApplicationSites = 8;
        private const int TableIdThirdPartyDependencies = 9;
        private const int TableIdLanguagesUsed = 10;

        /// <summary>
        /// A site row with both ApplicationOrVirtualFolder and ParentSiteId null is treated as a
        /// root site; child sites point at their parent through ParentSiteId.
        /// </summary>
        private const string FieldApplicationOrVirtualFolder = "ApplicationOrVirtualFolder";
        private const string FieldDatabaseServerInstanceId = "DatabaseServerInstanceId";
        private const string FieldParentSiteId = "ParentSiteId";
        
        public AccessApplication(IDataAccess DataAccess) : base(DataAccess) { }

        public bool CanDelete(int Id) {
            DataSet dataSet = ExecuteStoredProcedure("Utilities.CheckForApplicationDependencies", GetIdParameter(Id));
            // A missing table or row is logged and answered with false, so an unexpected procedure
            // result blocks deletion instead of allowing it.
            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0) {
                Logger.Fatal($"Utilities.CheckForApplicationDependencies for {Id}");
                return false;
            }
            // Deletion is allowed only when nothing depends on the application; the column name
            // must match the procedure's spelling exactly.
            return !dataSet.Tables[0].Rows[0].Field<bool>("HasDependcies");
        }

        /// <summary>
        /// Replaces the server's ChildItems with a two-level tree. Instances are matched on
        /// ServerId and on the server's InstanceType, and each instance holds the databases whose
        /// DatabaseServerInstanceId equals its Id with the same instance type.
        /// </summary>
        private void PopulateDatabases(ListApplicationServer Server, DataSet Data) {
            Server.ChildItems = new DataItems<IListChildItem>(typeof(DatabaseInstanceChildItem));
            EnumerableRowCollection<DataRow> instances = Data.Tables[TableIdApplicationDatabaseInstances].AsEnumerable().Where(DataRow => DataRow.Field<int>("ServerId") == Server.Id && DataRow.Field<InstanceType>("InstanceTypeId") == Server.InstanceType);
            foreach (DataRow instance in instances) {
                DatabaseInstanceChildItem databaseInstance = (DatabaseInstanceChildItem)Server.ChildItems.New();
                databaseInstance.PopulateProperties(instance);
                databaseInstance.ChildItems = new DataItems<IListChildItem>(typeof(DatabaseChildItem));
                // Copied into a local so the database filter compares against this instance's Id.
                int instanceId = instance.Field<int>("Id");
                databaseInstance.ChildItems.PopulateItems(Data.Tables[TableIdApplicationDatabases],
                                                          R => (R.Field<int>(FieldDatabaseServerInstanceId) == instanceId) && R.Field<InstanceType>("InstanceTypeId") == Server.InstanceType);
            }
        }

        /// <summary>
        /// Site rows are not filtered by server, so each web server is given a tree built from the
        /// whole site table. With no site rows it returns early and leaves ChildItems as it was.
        /// </summary>
        private void PopulateWebServer(ListApplicationServer Server, DataSet Data) {

            EnumerableRowCollection<DataRow> siteInformation = Data.Tables[TableIdApplicationSites].AsEnumerable();
            if (!siteInformation.Any()) return;

            // Both columns are checked against DBNull because Field<int> throws on a null value.
            EnumerableRowCollection<DataRow> rootSites = siteInformation.Where(Row => Row[FieldApplicationOrVirtualFolder] == DBNull.Value && Row[FieldParentSiteId] == DBNull.Value);
            DataItems<IListChildItem> applicationSites = new DataItems<IListChildItem>(typeof(WebSiteChildItem));
            applicationSites.PopulateItems(rootSites);
            foreach (IListChildItem ParentNode in applicationSites) GetSites(ParentNode, ref siteInformation);
            Server.ChildItems = applicationSites;
        }

        /// <summary>
        /// Depth-first recursion that rescans all rows at each level for rows whose ParentSiteId
        /// equals the node's Id. For example, site 1 as root, site 2 with parent 1 and site 3 with
        /// parent 2 gives 1 &gt; 2 &gt; 3. Parent links must form a tree, because a cycle would
        /// recurse without end.
        /// </summary>
        private static void GetSites(IListChildItem ParentNode, ref EnumerableRowCollection<DataRow> siteInformation) {
            // The DBNull test comes first so root rows never reach Field<int>, which would throw
            // on null.
            EnumerableRowCollection<DataRow> childSites = siteInformation.Where(R => R[FieldParentSiteId] != DBNull.Value && R.Field<int>(FieldParentSiteId) == ParentNode.Id);
            DataItems<IListChildItem> applicationSites = new DataItems<IListChildItem>(typeof(WebSiteChildItem));
            applicationSites.PopulateItems(childSites);
            foreach (IListChildItem ChildNode in applicationSites) GetSites(ChildNode, ref siteInformation);
            ParentNode.ChildItems = applicationSites;
        }

        /// <summary>
        /// Uses its own procedure and reads only the first result table.
        /// </summary>
        public DataItems<PrimaryApplicationContactModel> RetrieveApplicationContacts(int Id) {
            DataItems<PrimaryApplicationContactModel> result = new DataItems<PrimaryApplicationContactModel>();
            DataSet Data = ExecuteStoredProcedure("RetrieveProductSpecialistsForApplication", GetIdParameter(Id));
            result.PopulateItems(Data.Tables[0]);
            return result;
        }

        public override DisplayApplication RetrieveItem(params IParameter[] Parameters) {
            DataSet Data = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);
            DisplayApplication item = new DisplayApplication();
            item.PopulateProperties(Data.Tables[TableIdApplicationDetails]);
            item.Contacts.PopulateItems(Data.Tables[TableIdProductSpecialists]);
            // Walks every InstanceType value and passes only the server rows of that type. A null
            // list means that type produced nothing to show.
            foreach (InstanceType instanceType in Enum.GetValues(typeof(InstanceType))) {
                IDataItems<ListApplicationServer> serverList = item.PopulateServerList(instanceType, Data.Tables[TableIdApplicationServers].AsEnumerable().Where(R => R.Field<InstanceType>(FieldInstanceType) == instanceType));
                if(serverList is null) continue;

                foreach (ListApplicationServer server in serverList) {
                    // Only database and web server roles load child items; any role
                    // not listed throws, so new roles need a case here.
                    switch (server.Role) {
                        case ServerRole.DatabaseServer: {
                            PopulateDatabases(server, Data); break;
                        }
                        case ServerRole.DockerServer: { break; }
                        case ServerRole.MessageQueueHost: { break; }
                        case ServerRole.EMailServer: { break; }
                        case ServerRole.WebServer: {
                            PopulateWebServer(server, Data); break;
                        }
                        case ServerRole.LoadBalancer: { break; }
                        case ServerRole.DockerInstance: { break; }
                        case ServerRole.DeploymentSlot: { break; }
                        case ServerRole.VirtualMachineHost: { break; }
                        case ServerRole.Utility: { break; }
                        case ServerRole.BlobStore: { break; }
                        default: throw new ArgumentOutOfRangeException();
                    }
                }
            }
            // Only created when rows exist; otherwise DotNetFrameworks keeps whatever the new
            // DisplayApplication holds. The third-party block below follows the same rule.
            DataTable dataTable = Data.Tables[TableIdDotNetVersions];
            if (dataTable.Rows.Count > 0) {
                item.DotNetFrameworks = new DataItems<ReferenceTableDotNetFramework>(typeof(ReferenceTableDotNetFramework));
                item.DotNetFrameworks.PopulateItems(dataTable);
            }
            // These collections are filled in place, so they must already exist on a freshly
            // constructed DisplayApplication.
            item.ProjectsThatDependOnThisProject.PopulateItems(Data.Tables[TableIdProjectsThatDependOnThisProject]);
            item.ProjectsThatThisProjectsDependsOn.PopulateItems(Data.Tables[TableIdProjectsThatThisProjectDependsOn]);
            dataTable = Data.Tables[TableIdThirdPartyDependencies];
            if (dataTable.Rows.Count > 0) {
                item.ThirdPartyDependencies = new DataItems<ReferenceTableThirdPartyDependency>();
                item.ThirdPartyDependencies.PopulateItems(dataTable);
            }
            item.LanguagesUsed.PopulateItems(Data.Tables[TableIdLanguagesUsed]);
            return item;
        }

        /// <summary>
        /// The base call creates the item, then its properties are filled from the first table of
        /// the edit procedure.
        /// </summary>
        protected override AddEditApplication InternalRetrieveItemForEdit(int Id) {
            AddEditApplication item = base.InternalRetrieveItemForEdit(Id);
            item.PopulateProperties(ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id)).Tables[0]);
            return item;
        }

        public DataItems<ListApplicationExport> RetrieveItemsForExport() {
            DataSet Data = ExecuteStoredProcedure("RetrieveApplicationExportList");
            DataItems<ListApplicationExport> result = new DataItems<ListApplicationExport>();
            result.PopulateItems(Data.Tables[0]);
            return result;
        }

        /// <summary>
        /// Base processing runs first, then each item takes the specialist rows whose ApplicationId
        /// equals its Id. This relies on the list data set also having specialists at index 1.
        /// </summary>
        protected override void SetCustomPropertiesListItems(DataItems<ListApplication> ListItems, DataSet Data) {
            base.SetCustomPropertiesListItems(ListItems, Data);
            foreach (ListApplication item in ListItems) {
                item.Contacts.PopulateItems(Data.Tables[TableIdProductSpecialists].AsEnumerable().Where(R => R.Field<int>("ApplicationId") == item.Id));
            }
        }
    }
}
