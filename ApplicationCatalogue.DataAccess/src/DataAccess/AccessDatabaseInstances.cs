/*
 * Loads a database instance for display or editing from multi-table stored procedure results. For
 * display, table 0 fills the instance, table 1 its list of databases, and table 2 supplies a usage
 * count per database matched on RecordId. The edit path reads tables 0 and 1 into the item the
 * base class creates.
 */
using System.Data;
using System.Linq;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display.DatabaseServer;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessDatabaseInstances : BaseDataAccess<DatabaseInstance, ListDatabaseInstance, DisplayDatabaseInstance, AddEditDatabaseInstance>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataAccess"></param>
        public AccessDatabaseInstances(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        # region Implementation of Retrieve

        /// <summary>
        /// Method to retrieve the item for the specified record id.
        /// </summary>
        /// <param name="Parameters">List of parameters.</param>
        /// <returns>Item of type T</returns>
        public override DisplayDatabaseInstance RetrieveItem(params IParameter[] Parameters)
        {
            var results = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            var dataItem = new DisplayDatabaseInstance();
            DataItemHelper.PopulateProperties(dataItem, results.Tables[0]);
            DataItemsHelper.PopulateItems(dataItem.Databases, results.Tables[1]);

            // Each row of table 2 pairs a RecordId with RecordIdCount. Rows whose id matches no
            // loaded database are skipped, and a database with no row keeps its existing
            // UsageCount. Example: a row with RecordId 7 and RecordIdCount 3 sets UsageCount to 3
            // on database 7.
            foreach (DataRow row in results.Tables[2].Rows)
            {
                // Table 1 must already be loaded into Databases, because matches are looked up
                // there; when ids repeat, the first database with that Id wins.
                var database = (ListDatabase) dataItem.Databases.FirstOrDefault(D => D.Id == row.Field<int>("RecordId"));

                if (database == null) continue;
                database.UsageCount = row.Field<int>("RecordIdCount");
            }

            return dataItem;
        }

        /// <summary>
        /// Table 0 fills the instance and table 1 its databases.
        /// </summary>
        protected override AddEditDatabaseInstance InternalRetrieveItemForEdit(int Id)
        {
            // The base item must exist first, because both result tables are copied onto it rather
            // than onto a new object.
            var item = base.InternalRetrieveItemForEdit(Id);
            var dataSet = ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id));
            DataItemHelper.PopulateProperties(item, dataSet.Tables[0]);
            DataItemsHelper.PopulateItems(item.Databases, dataSet.Tables[1]);
            return item;
        }
        
        #endregion
    }
}
