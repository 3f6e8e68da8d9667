using System.Data;
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using Data.Access.Interfaces;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 /// <summary>
 /// Holds small one-off lookups.
 /// </summary>
 public class UtilityDataAccess : BaseDataAccess
 {
  public UtilityDataAccess(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
  }

  /// <summary>
  /// Retrieve the server name for the supplied Id
  /// </summary>
  /// <param name="Id"></param>
  /// <returns></returns>
  public string RetrieveServerName(int Id) {
   var ds = ExecuteStoredProcedure("Utilities.RetrieveServerName", GetIdParameter(Id));

   // An unknown id returns no rows, and so null.
   return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0].Field<string>("ServerName");
  }
 }
}
