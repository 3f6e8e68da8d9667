/*
 * Tests logging in, checking and ending sessions, and reading a user's login row and a server's
 * name through the user and utility access classes. NewUser inserts a contact marked as a user,
 * with one unique string as both name and username.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Interfaces;
using System;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class UserDataAccessTests
	{
		private static (int Id, string Username) NewUser(bool LockedOut = false)
		{
			string username = Database.Unique("user");
			// LockedOut is passed as @p1, so the same helper creates both locked and unlocked
			// users.
			int id = Database.Insert("INSERT INTO Contact (ContactName, IsUser, Username, Password, LockedOut) VALUES (@p0, TRUE, @p0, 'Secret1!', @p1)", username, LockedOut);
			return (id, username);
		}

		[Fact]
		public void LogsInChecksTheSessionAndLogsOut()
		{
			var user = NewUser();
			UserAccess access = new UserAccess(Database.Access());
			CheckSession check = new CheckSession(Database.Access());
			AccessUserSession sessions = new AccessUserSession(Database.Access());

			UserSession session = access.LogUserIn(user.Username, "Secret1!");
			Assert.NotEqual(Guid.Empty, session.SessionId);
			Assert.True(check.SessionValid(session.SessionId));
			// A session is valid whether it is given as a Guid or as its string form, and both
			// session checkers agree.
			Assert.True(check.SessionValid(session.SessionId.ToString()));
			Assert.True(sessions.CheckUserSession(session.SessionId));

			access.LogUserOut(session.SessionId);
			Assert.False(check.SessionValid(session.SessionId));
			Assert.False(sessions.CheckUserSession(session.SessionId));
			// A string that isn't a Guid returns false rather than throwing.
			Assert.False(check.SessionValid("not a guid"));
			Assert.False(check.SessionValid(Guid.NewGuid()));
		}

		[Fact]
		public void RefusesAWrongPasswordOrALockedOutUser()
		{
			var user = NewUser();
			var locked = NewUser(true);
			UserAccess access = new UserAccess(Database.Access());
			// Each refused login returns null: a password differing only in case, a locked-out
			// user, and an unknown username.
			Assert.Null(access.LogUserIn(user.Username, "secret1!"));
			Assert.Null(access.LogUserIn(locked.Username, "Secret1!"));
			Assert.Null(access.LogUserIn("nobody", "Secret1!"));
		}

		[Fact]
		public void ReadsAUsersPasswordRow()
		{
			var user = NewUser(true);
			UserAccess access = new UserAccess(Database.Access());
			ILogUserIn details = access.RetrieveUserDetails(user.Username);
			// Id is read through the concrete LogUserIn class because the interface doesn't expose
			// it.
			Assert.Equal((user.Id, "Secret1!", true), (((ApplicationCatalogue.Models.Data.LogUserIn)details).Id, details.Password, details.LockedOut));
			Assert.Null(access.RetrieveUserDetails("nobody"));
		}

		[Fact]
		public void ReadsAServersName()
		{
			string name = Database.Unique("server");
			int id = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES (@p0, 1)", name);
			Assert.Equal(name, new UtilityDataAccess(Database.Access()).RetrieveServerName(id));
			Assert.Null(new UtilityDataAccess(Database.Access()).RetrieveServerName(-1));
		}
	}
}
