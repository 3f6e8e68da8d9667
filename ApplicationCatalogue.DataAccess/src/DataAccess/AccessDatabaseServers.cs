/*
 * Manages database server records: it imports database names from a remote SQL Server, and it
 * loads servers with their IP addresses, instances, instance databases and related applications
 * for editing, display and lists. ImportDatabases connects to the remote master database and reads
 * the database names and version text. It disconnects and then passes them with the instance id to
 * BulkInsertDatabaseNames. The display and list paths fill parent collections before child ones,
 * because each instance's databases are picked from table 3 by matching DatabaseServerInstanceId
 * to the instance Id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.DatabaseServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.Utilities;
using Data.Access.Factory;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;
using ImportConnectionInformation = ApplicationCatalogue.Models.Data.ImportConnectionInformation;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessDatabaseServers : BaseDataAccess<AddEditDatabaseServer, ListDatabaseServer, DisplayDatabaseServer, AddEditDatabaseServer>
    {
        #region Constructor

        public AccessDatabaseServers(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region Public Methods

        public IAPIActionResult ImportDatabases(ImportConnectionInformation ConnectionInformation, string Server)
        {
            var ipAddress = Server;
            // The result starts as success and only the catch blocks change it, so an import that
            // completes returns success.
            var actionResponse = new ActionResponse
            {
                ErrorCode = ErrorCode.Success
            };

            // The instance is appended after a backslash unless it equals "[Default]" in any
            // letter case. The port is appended after a colon only when it differs from the
            // default SQL Server port. Example: Server "dbhost", instance "SALES" and port 1500
            // give "dbhost\SALES:1500"; with "[default]" and the default port the address stays
            // "dbhost".
            if (string.Compare(ConnectionInformation.Instance, "[Default]", StringComparison.InvariantCultureIgnoreCase) != 0)
                ipAddress = ipAddress + "\\" + ConnectionInformation.Instance;
            if (ConnectionInformation.Port != DataModelsLibraryGlobalUtilities.DefaultSQLServerPort)
                ipAddress += string.Format(":{0}", ConnectionInformation.Port);

            string versionInformation;

            // A local one-column table collects the names and is later passed whole as the
            // @Databases parameter.
            var databases = new DataTable();
            databases.Columns.Add(new DataColumn("DatabaseName", typeof(string)));

            try
            {
                // Opens a separate connection to the remote server's master database with the
                // supplied credentials; this is not the class's own data access.
                var dataAccess = LoadDataAccessLibrary.LoadDataAccess("SqlServer", ipAddress, ConnectionInformation.Username,
                                                                      ConnectionInformation.Password, "master", false, null, ".");

                dataAccess.Connect();

                // The inner finally disconnects even when a query throws, and the exception then
                // reaches the outer catch blocks.
                try
                {
                    // Load the databases from the remote server
                    var data = dataAccess.ExecuteSqlStatement(Properties.Resources.SELECT_DATABASES, null);

                    foreach (var row in data.Tables[0].Rows.Cast<DataRow>())
                    {
                        var dataRow = databases.NewRow();
                        // Each row's name column becomes one DatabaseName row.
                        dataRow["DatabaseName"] = row.Field<string>("name");
                        databases.Rows.Add(dataRow);
                    }

                    // Load the version information from the remote server
                    data = dataAccess.ExecuteSqlStatement(Properties.Resources.SELECT_VERSION_INFORMATION, null);
                    // Only the first row's DatabaseVersionInformation is kept.
                    versionInformation = data.Tables[0].Rows[0].Field<string>("DatabaseVersionInformation");
                }
                finally
                {
                    dataAccess.Disconnect();
                }
            }
            catch (SqlException ex)
            {
                Logger.Error(ex, "ImportDatabases");
                actionResponse.ErrorCode = ErrorCode.InternalServerError;
                actionResponse.ErrorMessage = ex.Message;

                // A login failure gets a fixed message instead of the server's text, while other
                // SQL errors pass their message through. Both return InternalServerError before
                // anything is stored.
                if (Regex.IsMatch(ex.Message, "Login failed for user "))
                    actionResponse.ErrorMessage = "Invalid username or password.";

                return actionResponse;
            }
            catch (Exception ex)
            {
                // Any failure not raised as SqlException gets a generic message, and its details
                // go only to the log.
                Logger.Error(ex, "ImportDatabases");
                actionResponse.ErrorCode = ErrorCode.InternalServerError;
                actionResponse.ErrorMessage = "Failed to import databases from remote server.";

                return actionResponse;
            }

            // Reached only when both remote queries succeeded. Line breaks in the version text
            // become <br> and tabs are removed before it is stored.
            var parameters = new Parameters
                             {
                                 new Parameter("@InstanceID", ConnectionInformation.InstanceId),
                                 new Parameter("@VersionInformation", versionInformation.Replace(Environment.NewLine, "<br>").Replace("\t", "")),
                                 new Parameter("@Databases", databases),
                                 new Parameter("@DeleteMissingDatabases", ConnectionInformation.DeleteMissingDatabases)
                             };

            // Exceptions from this procedure are not caught here and propagate to the caller.
            ExecuteStoredProcedure("BulkInsertDatabaseNames", parameters);

            return actionResponse;
        }

        /// <inheritdoc />
        /// <summary>
        /// Method to retrieve a population of the item's type with population for editing.
        /// </summary>
        /// <returns>Type of <see cref="T:Data.Access.Interfaces.IDataItem" />.</returns>
        protected override AddEditDatabaseServer InternalRetrieveItemForEdit(int Id)
        {
            // The base creates the item first, and the server details, IP address and related
            // application tables are then copied onto it.
            var item = base.InternalRetrieveItemForEdit(Id);

            var dataSet = ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id));

            DataItemHelper.PopulateProperties(item, dataSet.Tables[TableServerDetails]);
            DataItemsHelper.PopulateItems(item.IPAddresses, dataSet.Tables[TableServerIPDetails]);
            DataItemsHelper.PopulateItems(item.RelatedApplications, dataSet.Tables[TableRelatedApplications]);

            return item;
        }

        public override DisplayDatabaseServer RetrieveItem(params IParameter[] Parameters)
        {
            var dataSet = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            var displayDatabaseServer = new DisplayDatabaseServer();

            // Server details come from the first row of the details table only.
            DataItemHelper.PopulateProperties(displayDatabaseServer, dataSet.Tables[TableServerDetails].Rows[0]);
            DataItemsHelper.PopulateItems(displayDatabaseServer.IPAddresses, dataSet.Tables[TableServerIPDetails]);
            DataItemsHelper.PopulateItems(displayDatabaseServer.Instances, dataSet.Tables[2]);

            // Instances must be populated before this loop. Each instance then takes only the
            // table 3 rows whose DatabaseServerInstanceId equals its Id, so a database row with no
            // matching instance is not shown.
            foreach (var instance in displayDatabaseServer.Instances)
            {
                DataItemsHelper.PopulateItems(instance.Databases,
                                              dataSet.Tables[3],
                                              R => R.Field<int>(FieldDatabaseServerInstanceId) == instance.Id);
            }

            DataItemsHelper.PopulateItems(displayDatabaseServer.RelatedApplications, dataSet.Tables[4]);

            return displayDatabaseServer;
        }

        #endregion

        #region Protected Methods

        protected override void SetCustomPropertiesListItems(DataItems<ListDatabaseServer> ListItems, DataSet Data)
        {
            // The base override runs first. Each server's IP addresses and instances are then
            // picked from tables 1 and 2 by the server id column, and each instance's databases
            // from table 3.
            base.SetCustomPropertiesListItems(ListItems, Data);

            foreach (var item in ListItems)
            {
                DataItemsHelper.PopulateItems(item.IPAddresses,
                                              Data.Tables[1],
                                              R => R.Field<int>(FieldServerId) == item.Id);
                DataItemsHelper.PopulateItems(item.Instances,
                                              Data.Tables[2],
                                              R => R.Field<int>(FieldServerId) == item.Id);

                foreach (var instance in item.Instances)
                {
                    DataItemsHelper.PopulateItems(instance.Databases,
                                                  Data.Tables[3],
                                                  R => R.Field<int>(FieldDatabaseServerInstanceId) == instance.Id);
                }
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Column that both the display path and the list path use to match database rows to their
        /// instance.
        /// </summary>
        private const string FieldDatabaseServerInstanceId = "DatabaseServerInstanceId";

        #endregion
    }
}
