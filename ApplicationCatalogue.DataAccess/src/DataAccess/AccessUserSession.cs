/*
 * Asks UserAdmin.CheckUserSession whether a session id is still valid.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using Data.Access.Models;
using Data.Access.Interfaces;
using NLog;
using System;
using System.Data;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 public class AccessUserSession : BaseDataAccess
 {
  public AccessUserSession(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
  }

  /// <summary>
  /// Check to see if the session is valid
  /// </summary>
  /// <param name="SessionId"></param>
  /// <returns></returns>
  public bool CheckUserSession(Guid SessionId) {
   var ds = ExecuteStoredProcedure("UserAdmin.CheckUserSession", new Parameter(ParameterSessionId, SessionId));

   // The result is true only for exactly one row whose SessionValid is true. Zero rows or several
   // rows give false.
   return (ds.Tables[0].Rows.Count == 1) && ds.Tables[0].Rows[0].Field<bool>("SessionValid");
  }
 }
}
