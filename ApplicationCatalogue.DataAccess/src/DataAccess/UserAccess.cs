using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;
using System;
using System.Data;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 public class UserAccess : BaseDataAccess
 {
  private const string FieldSessionId = "SessionId";

  public UserAccess(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
  }

  /// <summary>
  /// Returns null when the username has no row. Otherwise it maps the first row only.
  /// </summary>
  public ILogUserIn RetrieveUserDetails(string Username) {
   var ds = ExecuteStoredProcedure("UserAdmin.RetrieveUserPassword", new Parameter("@Username", Username));

   if (ds.Tables[0].Rows.Count == 0) return null;

   var UserDetails = new LogUserIn();

   DataItemHelper.PopulateProperties(UserDetails, ds.Tables[0].Rows[0]);

   return UserDetails;
  }

  /// <summary>
  /// Check the password against the stored password - returns null if user/password combination is wrong, session guid otherwise
  /// </summary>
  /// <param name="Username">The username</param>
  /// <param name="Password">The password to validate</param>
  /// <returns>Null if login failed, Guid of the session otherwise</returns>
  public UserSession LogUserIn(string Username, string Password) {
   // The password is passed to the procedure as given. Checking it is left to the database.
   var Parameters = new Parameters { new Parameter("@Username", Username), new Parameter("@Password", Password) };
   var ds = ExecuteStoredProcedure("UserAdmin.LogUserIn", Parameters);

   if (ds.Tables[0].Rows.Count == 0) return null;

   // The session id column may be null, so a returned row without a session still yields null.
   return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0].Field<Guid?>(FieldSessionId);
  }

  /// <summary>
  /// Logout failures are logged and swallowed, so a caller cannot tell whether the session ended.
  /// </summary>
  public void LogUserOut(Guid SessionId) {
   try {
    ExecuteStoredProcedure("UserAdmin.Logout", new Parameter(ParameterSessionId, SessionId));
   } catch (Exception E) {
    Logger.Error(E, $"Failed to end session {SessionId:B}.");
   }
  }
 }
}
