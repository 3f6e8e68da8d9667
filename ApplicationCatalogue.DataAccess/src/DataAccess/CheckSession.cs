/*
 * Validates a session id against UserAdmin.CheckUserSession. The string overload parses the value
 * first. Any exception is logged and reported as invalid rather than thrown.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;
using System;
using System.Data;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 public class CheckSession : BaseDataAccess, ICheckSession
 {
  public CheckSession(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
  }

  /// <summary>
  /// Ensure the SessionId stored on the cookie matches the SessionId stored for the user
  /// </summary>
  /// <param name="SessionId"></param>
  /// <returns></returns>
  public bool SessionValid(Guid SessionId) {
   try {
    var Parameters = new IParameter[] { GetSessionParameter(SessionId) };
    var ds = ExecuteStoredProcedure("UserAdmin.CheckUserSession", Parameters);

    // Any non-empty result counts; only the first row's SessionValid is checked.
    if ((ds.Tables[0].Rows.Count != 0) && ds.Tables[0].Rows[0].Field<bool>("SessionValid")) return true;

    Logger.Error($"Invalid session cookie value {SessionId}");
    return false;
   } catch (Exception E) {
    Logger.Error(E);
    return false;
   }
  }

  public bool SessionValid(string SessionId) {
   // An unparseable string returns false without calling the database, because && short-circuits.
   return Guid.TryParse(SessionId, out var SessionGuid) && SessionValid(SessionGuid);
  }
 }
}
