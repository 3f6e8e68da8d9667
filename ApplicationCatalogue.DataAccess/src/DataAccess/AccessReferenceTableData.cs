/*
 * Provides generic access to a reference table and its values for any list-item type T.
 * RetrieveItem runs the retrieve-all procedure, fills the table header from row 0 of table 0 and
 * its values from table 1. It then sets each value's usage count from table 2 and allows deletion
 * only for unused values. RetrieveReferenceTableValue loads one value of type T together with its
 * CanDelete flag.
 */
using System;
using System.Data;
using System.Linq;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display.Generics;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
    public class AccessReferenceTableData<T> : BaseDataAccess<SystemReferenceTable<T>, T, SystemReferenceTable<T>, SystemReferenceTable<T>> where T : BaseListItem
    {
        public AccessReferenceTableData(IDataAccess DataAccess) : base(DataAccess)
        {
            Logger = LogManager.GetCurrentClassLogger();

            // Set the stored procedure names
            RetrieveAllProcedureName = "RetrieveReferenceTable";
            RetrieveItemProcedureName = "RetrieveReferenceTableValueForEdit";
        }

        public override SystemReferenceTable<T> RetrieveItem(params IParameter[] Parameters)
        {
            // This uses RetrieveAllProcedureName, because the item procedure name is set to the
            // single-value edit procedure.
            var dataSet = ExecuteStoredProcedure(RetrieveAllProcedureName, Parameters);

            var retrieveItem = new SystemReferenceTable<T>();

            Data.Access.Helpers.DataItemHelper.PopulateProperties(retrieveItem, dataSet.Tables[0].Rows[0]);

            Data.Access.Helpers.DataItemsHelper.PopulateItems(retrieveItem.Values, dataSet.Tables[1]);

            foreach (var item in retrieveItem.Values)
            {
                // A value with no matching RecordId gets a count of 0 and becomes deletable.
                // Example: a row with RecordId 4 and RecordIdCount 2 gives value 4 a UsageCount of
                // 2 and CanDelete false.
                var row = dataSet.Tables[2].AsEnumerable().FirstOrDefault(R => R.Field<int>("RecordId") == item.Id);

                item.UsageCount = row?.Field<int>("RecordIdCount") ?? 0;
                item.CanDelete = item.UsageCount == 0;
            }

            return retrieveItem;
        }

        public T RetrieveReferenceTableValue(params IParameter[] Parameters)
        {
            var dataSet = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);

            // T is created with Activator.CreateInstance, so it needs a public parameterless
            // constructor. CanDelete comes from row 0 of table 1, not from a usage count.
            var item = Activator.CreateInstance<T>();

            Data.Access.Helpers.DataItemHelper.PopulateProperties(item, dataSet.Tables[0].Rows[0]);
            item.CanDelete = dataSet.Tables[1].Rows[0].Field<bool>("CanDelete");

            return item;
        }
    }
}
