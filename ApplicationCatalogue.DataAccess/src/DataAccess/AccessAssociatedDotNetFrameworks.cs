/*
 * Returns the ids of the .NET frameworks linked to one application, taken from the FieldNameItemId
 * column of the first table. The procedure runs immediately, but the projection is deferred until
 * the caller enumerates the result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess {
    public class AccessAssociatedDotNetFrameworks : BaseDataAccess {
        public AccessAssociatedDotNetFrameworks(IDataAccess DataAccess) : base(DataAccess) {
            Logger = LogManager.GetCurrentClassLogger();
        }

        public IEnumerable<int> DotNetFrameworksUsed(int ApplicationId) {
            DataSet dataSet = ExecuteStoredProcedure("Applications.DotNetFrameworks", GetIdParameter(ApplicationId));
            return dataSet.Tables[0].AsEnumerable().Select(R => R.Field<int>(FieldNameItemId));
        }
    }
}
