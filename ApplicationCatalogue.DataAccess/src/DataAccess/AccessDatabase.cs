/*
 * Reads database records for display and for editing by running stored procedures and copying the
 * first result table onto a model. RetrieveItem builds a DisplayDatabase using the single-item
 * procedure name held by the base class. The edit path calls RetrieveDatabaseForEdit with the id
 * and copies its first table over the item the base class creates.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessDatabase : BaseDataAccess<Database, ListDatabase, DisplayDatabase, AddEditDatabase>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataAccess"></param>
        public AccessDatabase(IDataAccess DataAccess) : base(DataAccess)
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
        public override DisplayDatabase RetrieveItem(params IParameter[] Parameters)
        {
            // The caller's parameters go to the procedure unchanged, and only table 0 of the
            // result is read.
            var dataSet = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            var databaseItem = new DisplayDatabase();

            DataItemHelper.PopulateProperties(databaseItem, dataSet.Tables[0]);

            return databaseItem;
        }

        protected override AddEditDatabase InternalRetrieveItemForEdit(int Id)
        {
            // The edit procedure runs before the base item is created. Its table 0 values are then
            // copied onto that item, so they replace whatever the base set in those properties.
            var dataSet = ExecuteStoredProcedure("RetrieveDatabaseForEdit", GetIdParameter(Id));

            var addEditItem = base.InternalRetrieveItemForEdit(Id);

            DataItemHelper.PopulateProperties(addEditItem, dataSet.Tables[0]);

            return addEditItem;
        }

        #endregion
    }
}
