/*
 * Integration tests for the contact, product specialist and solution access classes. Each test
 * walks one record through its life: add, list, update, read back, and toggle its state where it
 * has one. It then links the record to applications through raw SQL to see counts and delete
 * blocking change. A delete is refused with ChildRecordsExist while links exist, and succeeds once
 * the test removes them.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models;
using Data.Access.Models;
using System;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class ContactAndSolutionDataAccessTests
	{
		/// <summary>
		/// One session value, converted implicitly from a fresh Guid, is used for every call in the
		/// class.
		/// </summary>
		private static readonly UserSession Session = Guid.NewGuid();

		[Fact]
		public void ManagesApplicationContacts()
		{
			AccessApplicationContacts access = new AccessApplicationContacts(Database.Access());
			string name = Database.Unique("contact");
			access.AddItem(new ApplicationContact { ContactName = name, EmailAddress = "c@example.com", ExternalContractor = true, User = true, Username = name, Password = "x" }, Session);
			ListApplicationContact listed = access.RetrieveItems().Single(C => C.ContactName == name);
			// A new contact has no links, so both counts are 0 and CanDelete is true.
			Assert.Equal(("c@example.com", true, true, 0, 0, true), (listed.EmailAddress, listed.ExternalContractor, listed.User, listed.PrimaryContactCount, listed.SecondaryContact, listed.CanDelete));

			// The update passes no Password. The read below still returns "x", so UpdateItem keeps
			// the stored password when none is given.
			access.UpdateItem(new ApplicationContact { Id = listed.Id, ContactName = name, EmailAddress = "new@example.com", User = false }, Session);
			ApplicationContact shown = access.RetrieveItem(listed.Id);
			Assert.Equal(("new@example.com", false, false, "x"), (shown.EmailAddress, shown.User, shown.LeftCompany, shown.Password));

			access.DeactivateContact(listed.Id, Session);
			Assert.True(access.RetrieveItem(listed.Id).LeftCompany);
			access.ActivateContact(listed.Id, Session);
			Assert.False(access.RetrieveItem(listed.Id).LeftCompany);

			int first = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('c1')"), second = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('c2')");
			// Two links are made: the contact is primary for the first application and secondary
			// for the second. Hence 1 primary, 1 secondary and CanDelete false.
			Database.Scalar("INSERT INTO ApplicationProductSpecialist VALUES (@p0, @p2, TRUE), (@p1, @p2, FALSE)", first, second, listed.Id);
			listed = access.RetrieveItems(listed.Id).Single();
			Assert.Equal((1, 1, 1, false), (listed.PrimaryContactCount, listed.SecondaryContact, listed.SecondaryContactCount, listed.CanDelete));
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(listed.Id).ErrorCode);
			Database.Scalar("DELETE FROM ApplicationProductSpecialist WHERE ProductSpecialistId = @p0", listed.Id);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(listed.Id).ErrorCode);
			// Reading a deleted contact gives a model with a null name, not a null result.
			Assert.Null(access.RetrieveItem(listed.Id).ContactName);
		}

		[Fact]
		public void ManagesProductSpecialists()
		{
			AccessProductSpecialists access = new AccessProductSpecialists(Database.Access());
			string name = Database.Unique("specialist");
			access.AddItem(new ProductSpecialist { ContactName = name, EmailAddress = "s@example.com" }, Session);
			ListProductSpecialist listed = access.RetrieveItems().Single(C => C.ContactName == name);
			Assert.True(listed.CanDelete);

			// The update omits EmailAddress, and it reads back as null. Unlike a contact's
			// password, the email is overwritten.
			access.UpdateItem(new ProductSpecialist { Id = listed.Id, ContactName = name + "!", ExternalContractor = true }, Session);
			ProductSpecialist shown = access.RetrieveItem(listed.Id);
			Assert.Equal((name + "!", true, (string)null), (shown.ContactName, shown.ExternalContractor, shown.EmailAddress));

			access.DeactivateProductSpecialist(listed.Id, Session);
			Assert.True(access.RetrieveItem(listed.Id).LeftCompany);
			access.ActivateProductSpecialist(listed.Id, Session);
			Assert.False(access.RetrieveItem(listed.Id).LeftCompany);

			int application = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('p1')");
			Database.Scalar("INSERT INTO ApplicationProductSpecialist VALUES (@p0, @p1, TRUE)", application, listed.Id);
			listed = access.RetrieveItems(listed.Id).Single();
			// One primary link gives PrimaryContactCount 1 and SecondaryContact 0, which is
			// already enough to block deletion.
			Assert.Equal((1, 0, false), (listed.PrimaryContactCount, listed.SecondaryContact, listed.CanDelete));
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(listed.Id).ErrorCode);
			Database.Scalar("DELETE FROM ApplicationProductSpecialist WHERE ProductSpecialistId = @p0", listed.Id);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(listed.Id).ErrorCode);
		}

		[Fact]
		public void ManagesSolutions()
		{
			AccessSolutions access = new AccessSolutions(Database.Access());
			string name = Database.Unique("solution");
			access.AddItem(new AddEditSolution { SolutionName = name, SourceControl = "https://git.example/a.git", Notes = "first" }, Session);
			ListSolution listed = access.RetrieveItems().Single(S => S.SolutionName == name);
			Assert.Equal((false, 0, "https://git.example/a.git"), (listed.HasDependentApplications, listed.UsageCount, listed.SourceControl));
			// A solution with no source control must still list. Its name must also appear in the
			// rendered index table.
			access.AddItem(new AddEditSolution { SolutionName = name + "-none" }, Session);
			ListSolution unversioned = access.RetrieveItems().Single(S => S.SolutionName == name + "-none");
			Assert.Contains(name + "-none", IndexPageTables.Solutions(new DataItems<ListSolution> { unversioned }, true).ToString());

			access.UpdateItem(new AddEditSolution { Id = listed.Id, SolutionName = name, SourceControl = "https://git.example/b.git", Notes = "second" }, Session);
			int inside = Database.Insert("INSERT INTO Application (ApplicationName, SolutionId) VALUES ('inside', @p0)", listed.Id);
			int user = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('user')");
			int used = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('used')");
			// The rows say user depends on inside, and inside depends on used. The solution's
			// display shows these through its one application.
			Database.Scalar("INSERT INTO ApplicationDependency VALUES (@p1, @p0), (@p0, @p2)", inside, user, used);

			DisplaySolution shown = access.RetrieveItem(listed.Id);
			Assert.Equal(("https://git.example/b.git", "second"), (shown.SourceControl, shown.Notes));
			Assert.Equal(inside, shown.Applications.Single().Id);
			Assert.Equal(user, shown.ProjectsThatDependOnThisProject.Single().Id);
			Assert.Equal(used, shown.ProjectsThatThisProjectsDependsOn.Single().Id);
			listed = access.RetrieveItems(listed.Id).Single();
			Assert.Equal((true, 1), (listed.HasDependentApplications, listed.UsageCount));

			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(listed.Id).ErrorCode);
			// Clearing the application's SolutionId removes the last link, so the next delete
			// succeeds.
			Database.Scalar("UPDATE Application SET SolutionId = NULL WHERE Id = @p0", inside);
			Assert.Equal(ErrorCode.Success, access.DeleteItem(listed.Id).ErrorCode);
			Assert.Empty(access.RetrieveItems(listed.Id));
		}
	}
}
