/*
 * Integration tests that drive the application, solution and contact access classes against the
 * database reached through Database.Access. Each test seeds rows, some through the access classes
 * and some through raw SQL via Database.Insert and Database.Scalar. It then checks the list,
 * display and edit models the access classes read back. Names come from Database.Unique, and the
 * helpers find new rows again by name. So a test reads only rows it made itself, though it still
 * shares tables with other tests. Every call that needs a session passes the one static Session.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.Lists.ApplicationServerListItems;
using System;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class ApplicationDataAccessTests
	{
		/// <summary>
		/// A fresh Guid is converted implicitly to a UserSession. The one value is shared by every
		/// call in the class.
		/// </summary>
		private static readonly UserSession Session = Guid.NewGuid();

		/// <summary>
		/// AddItem's result is not used, so the new key is read back by name. If the name already
		/// existed, the query could return another row's key.
		/// </summary>
		private static int AddSolution(string Name)
		{
			AccessSolutions solutions = new AccessSolutions(Database.Access());
			solutions.AddItem(new AddEditSolution { SolutionName = Name, SourceControl = "https://git.example/s.git", Notes = "n" }, Session);
			return Convert.ToInt32(Database.Scalar("SELECT Id FROM Solution WHERE SolutionName = @p0", Name));
		}

		/// <summary>
		/// Zero is passed for SolutionId and PrimaryContact when no solution or contact is given.
		/// Every application gets the same support end date.
		/// </summary>
		private static int AddApplication(string Name, int SolutionId = 0, int PrimaryContact = 0)
		{
			new AccessApplication(Database.Access()).AddItem(new AddEditApplication
			{
				ApplicationName = Name, Active = true, Description = "d", SolutionId = SolutionId, PrimaryContact = PrimaryContact, SupportEndDate = new DateTime(2030, 5, 1)
			}, Session);
			return Convert.ToInt32(Database.Scalar("SELECT Id FROM Application WHERE ApplicationName = @p0", Name));
		}

		/// <summary>
		/// Covers the list view, filtering by solution, an update that drops fields, export, and
		/// the contact list with its association flags.
		/// </summary>
		[Fact]
		public void AddsUpdatesListsAndExportsApplications()
		{
			string solutionName = Database.Unique("solution"), name = Database.Unique("app");
			int solutionId = AddSolution(solutionName);
			// Two contacts are made, but only contactId is linked to the application, as its
			// primary contact. otherContactId is left unlinked, to test the Associated flag below.
			int contactId = Database.Insert("INSERT INTO Contact (ContactName, EmailAddress) VALUES ('Primary Person', 'p@example.com')");
			int otherContactId = Database.Insert("INSERT INTO Contact (ContactName) VALUES ('Not a contact of it')");
			int id = AddApplication(name, solutionId, contactId);
			AccessApplication access = new AccessApplication(Database.Access());

			ListApplication listed = access.RetrieveItems().Single(A => A.Id == id);
			Assert.Equal((name, solutionName, true, new DateTime(2030, 5, 1)), (listed.ApplicationName, listed.SolutionName, listed.Active, listed.SupportEndDate));
			Assert.Equal("Primary Person", listed.Contacts.Single().ContactName);
			Assert.True(listed.Contacts.Single().PrimaryContact);
			// The solution is new, so filtering by its key must return exactly this one
			// application.
			Assert.Equal(new[] { id }, access.RetrieveItems(solutionId).Select(A => A.Id));

			// The update omits SupportEndDate and Description. The next assertions show that the
			// date reads back as null, so UpdateItem writes fields left unset as empty.
			access.UpdateItem(new AddEditApplication { Id = id, ApplicationName = name + "!", Active = false, SolutionId = solutionId, Notes = "updated" }, Session);
			DisplayApplication shown = access.RetrieveItem(id);
			Assert.Equal((name + "!", false, "updated", (DateTime?)null), (shown.ApplicationName, shown.Active, shown.Notes, shown.SupportEndDate));
			Assert.NotNull(shown.UpdatedDate);
			// The edit model carries no Id, so it has the default key 0, and UpdateItem refuses it
			// with ArgumentException.
			Assert.Throws<ArgumentException>(() => access.UpdateItem(new AddEditApplication { ApplicationName = "no id" }, Session));

			Assert.Contains(access.RetrieveItemsForExport(), A => A.Id == id && A.ApplicationName == name + "!");
			// RetrieveApplicationContacts returns unlinked contacts too, each with Associated
			// telling whether it belongs to the application. That is why otherContactId can be
			// found below with Associated false.
			PrimaryApplicationContactModel contact = access.RetrieveApplicationContacts(id).Single(C => C.Id == contactId);
			Assert.True(contact.Associated && contact.PrimaryContact);
			Assert.False(access.RetrieveApplicationContacts(id).Single(C => C.Id == otherContactId).Associated);
		}

		/// <summary>
		/// Checks that each RetrieveItemForEdit returns the stored values, and that an edit model
		/// survives an update round trip.
		/// </summary>
		[Fact]
		public void RetrievesEachKindOfItemForEdit()
		{
			string name = Database.Unique("ledger"), solutionName = Database.Unique("solution");
			int solutionId = AddSolution(solutionName);
			int groupId = Database.Insert("INSERT INTO ApplicationGroup (GroupName) VALUES (@p0)", name);
			int cpuId = Database.Insert("INSERT INTO CPUType (CPUArchitecture) VALUES (@p0)", name);
			int contactId = Database.Insert("INSERT INTO Contact (ContactName) VALUES (@p0)", name);
			AccessApplication access = new AccessApplication(Database.Access());
			access.AddItem(new AddEditApplication
			{
				ApplicationName = name, Active = true, CustomerFacing = true, Description = "d", Notes = "n", SourceControl = "https://git.example/l.git",
				SupportEndDate = new DateTime(2030, 5, 1), SolutionId = solutionId, ApplicationGroupId = groupId, CPUArchitectureId = cpuId, PrimaryContact = contactId
			}, Session);
			int id = Convert.ToInt32(Database.Scalar("SELECT Id FROM Application WHERE ApplicationName = @p0", name));

			AddEditApplication edited = access.RetrieveItemForEdit(id);
			Assert.Equal((id, name, true, true, "d", "n", "https://git.example/l.git", (DateTime?)new DateTime(2030, 5, 1), solutionName, solutionId, (int?)groupId, cpuId, contactId),
				(edited.Id, edited.ApplicationName, edited.Active, edited.CustomerFacing, edited.Description, edited.Notes, edited.SourceControl, edited.SupportEndDate,
				 edited.SolutionName, edited.SolutionId, edited.ApplicationGroupId, edited.CPUArchitectureId, edited.PrimaryContact));
			edited.Notes = "changed";
			edited.Active = false;
			// The model read for editing is saved back unchanged apart from two fields. The group
			// and primary contact must come through intact.
			access.UpdateItem(edited, Session);
			edited = access.RetrieveItemForEdit(id);
			Assert.Equal(("changed", false, (int?)groupId, contactId), (edited.Notes, edited.Active, edited.ApplicationGroupId, edited.PrimaryContact));
			// An unknown key such as -1 yields an empty model with Id 0, not null or an exception.
			Assert.Equal(0, access.RetrieveItemForEdit(-1).Id);

			AddEditSolution solution = new AccessSolutions(Database.Access()).RetrieveItemForEdit(solutionId);
			Assert.Equal((solutionName, "https://git.example/s.git", "n"), (solution.SolutionName, solution.SourceControl, solution.Notes));
			// The same Contact row is read both as an application contact and as a product
			// specialist.
			Assert.Equal(name, new AccessApplicationContacts(Database.Access()).RetrieveItemForEdit(contactId).ContactName);
			Assert.Equal(name, new AccessProductSpecialists(Database.Access()).RetrieveItemForEdit(contactId).ContactName);

			// The database row hangs off the instance, and the instance hangs off the server. The
			// instance's edit model must gather its databases.
			int server = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES (@p0, 1)", name);
			int instanceId = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId, InstanceName, InstancePort) VALUES (@p0, 'MAIN', 1444)", server);
			Database.Insert("INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName) VALUES (@p0, 'Ledger')", instanceId);
			AddEditDatabaseInstance instance = new AccessDatabaseInstances(Database.Access()).RetrieveItemForEdit(instanceId);
			Assert.Equal(("MAIN", 1444, server, "Ledger"), (instance.InstanceName, instance.InstancePort, instance.ServerId, instance.Databases.Single().DatabaseName));

			int software = Database.Insert("INSERT INTO VirtualizationSoftware (ProductName) VALUES (@p0)", name);
			// The host carries InstanceTypeId 4, which the assertion below expects to read back as
			// InstanceType.Production, along with its virtualisation software.
			int hostId = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId, VirtualizationSoftwareId) VALUES (@p0, 9, 4, @p1)", name, software);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4) VALUES (@p0, '10.6.0.1')", hostId);
			// The virtual machine names the host through VirtualizationHostId. The application is
			// then linked to the machine, not to the host.
			int machine = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, VirtualizationHostId) VALUES ('vm-l', 10, @p0)", hostId);
			Database.Scalar("INSERT INTO ApplicationServer VALUES (@p0, @p1)", id, machine);
			// The host's edit model reaches the application through the hosted machine: the host's
			// RelatedApplications holds the application linked to vm-l.
			VirtualMachineHost host = new AccessVirtualMachineHosts(Database.Access()).RetrieveItemForEdit(hostId);
			Assert.Equal((name, name, InstanceType.Production, "10.6.0.1", "vm-l", id),
				(host.ServerName, host.VirtualMachineSoftware, host.InstanceType, host.IPAddresses.Single().IPAddressV4, ((VirtualMachine)host.HostedMachines.Single()).MachineName,
				 host.RelatedApplications.Single().Id));
		}

		/// <summary>
		/// Seeds every kind of part an application can have, and checks how the display model
		/// groups and nests them.
		/// </summary>
		[Fact]
		public void ViewsAnApplicationWithAllItsParts()
		{
			int id = AddApplication(Database.Unique("app"));
			int dependant = AddApplication(Database.Unique("dependant")), dependency = AddApplication(Database.Unique("dependency"));
			// The first column is the application that depends on the second. dependant depends on
			// id, and id depends on dependency, as the two dependency assertions below show.
			Database.Scalar("INSERT INTO ApplicationDependency VALUES (@p0, @p1), (@p1, @p2)", dependant, id, dependency);
			int contactId = Database.Insert("INSERT INTO Contact (ContactName) VALUES ('Second Person')");
			// The contact is linked with the flag FALSE. The application was added with no primary
			// contact, so this is its only contact.
			Database.Scalar("INSERT INTO ApplicationProductSpecialist VALUES (@p0, @p1, FALSE)", id, contactId);

			int dbServer = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId) VALUES ('db1', 1, 4)");
			int webServer = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId) VALUES ('web1', 5, 4)");
			int testServer = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId) VALUES ('mq1', 3, 2)");
			// Per the assertions, the two servers with InstanceTypeId 4 land in
			// RequiredServersProduction, in the order db1 then web1. The one with 2 lands in
			// RequiredServersTest. No server has the UAT type, so SkipTab(InstanceType.UAT) is
			// true.
			Database.Scalar("INSERT INTO ApplicationServer VALUES (@p0, @p1), (@p0, @p2), (@p0, @p3)", id, dbServer, webServer, testServer);
			int instance = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId, InstanceName) VALUES (@p0, 'MAIN')", dbServer);
			// The database sits under the instance, and the instance under db1. So db1's child is
			// MAIN, and MAIN's child is Orders.
			int database = Database.Insert("INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName, InstanceTypeId) VALUES (@p0, 'Orders', 4)", instance);
			Database.Scalar("INSERT INTO ApplicationDatabase VALUES (@p0, @p1)", id, database);
			int site = Database.Insert("INSERT INTO WebSite (ServerId, SiteName, InstanceTypeId) VALUES (@p0, 'shop', 4)", webServer);
			int child = Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName) VALUES (@p0, @p1, 1, 'images')", webServer, site);
			// This builds a three-level tree: shop, then images with ApplicationOrVirtualFolder 1,
			// then api with 0. The assertions read 1 as VirtualDirectory, 0 as Application, and
			// the root's missing value as null.
			Database.Insert("INSERT INTO WebSite (ServerId, ParentSiteId, ApplicationOrVirtualFolder, SiteName) VALUES (@p0, @p1, 0, 'api')", webServer, child);
			Database.Scalar("INSERT INTO ApplicationWebSite VALUES (@p0, @p1)", id, site);
			int framework = Database.Insert("INSERT INTO DotNetFramework (DotNetVersion) VALUES (@p0)", Database.Unique("net"));
			int dependencyValue = Database.Insert("INSERT INTO ThirdPartyDependency (DependencyName, Version) VALUES ('Json', '13')");
			int language = Database.Insert("INSERT INTO Language (Name, Version) VALUES ('C#', '12')");
			// Each link names a kind by number. The assertions expect these three values under
			// DotNetFrameworks, ThirdPartyDependencies and LanguagesUsed.
			Database.Scalar("INSERT INTO ApplicationReferenceValue VALUES (@p0, 4, @p1), (@p0, 11, @p2), (@p0, 12, @p3)", id, framework, dependencyValue, language);

			DisplayApplication shown = new AccessApplication(Database.Access()).RetrieveItem(id);
			Assert.Equal("Second Person", shown.Contacts.Single().ContactName);
			Assert.Equal(new[] { "db1", "web1" }, shown.RequiredServersProduction.Select(S => S.ServerName));
			Assert.Equal("mq1", shown.RequiredServersTest.Single().ServerName);
			Assert.True(shown.SkipTab(InstanceType.UAT));
			IListChildItem instanceItem = shown.RequiredServersProduction.First().ChildItems.Single();
			Assert.Equal(("MAIN", "Orders"), (instanceItem.Name, instanceItem.ChildItems.Single().Name));
			WebSiteChildItem root = (WebSiteChildItem)shown.RequiredServersProduction.Last().ChildItems.Single();
			WebSiteChildItem folder = (WebSiteChildItem)root.ChildItems.Single();
			WebSiteChildItem api = (WebSiteChildItem)folder.ChildItems.Single();
			Assert.Equal(("shop", (WebSiteChildNodeType?)null), (root.Name, root.ApplicationOfVirtualFolder));
			Assert.Equal(("images", (WebSiteChildNodeType?)WebSiteChildNodeType.VirtualDirectory), (folder.Name, folder.ApplicationOfVirtualFolder));
			Assert.Equal(WebSiteChildNodeType.Application, api.ApplicationOfVirtualFolder);
			Assert.Equal(dependant, shown.ProjectsThatDependOnThisProject.Single().Id);
			Assert.Equal(dependency, shown.ProjectsThatThisProjectsDependsOn.Single().Id);
			Assert.Equal(framework, shown.DotNetFrameworks.Single().Id);
			Assert.Equal(("Json", "13"), (shown.ThirdPartyDependencies.Single().DependencyName, shown.ThirdPartyDependencies.Single().Version));
			Assert.Equal("C#", shown.LanguagesUsed.Single().Name);
			Assert.True(shown.ShowTree);
			Assert.Equal(new[] { framework }, new AccessAssociatedDotNetFrameworks(Database.Access()).DotNetFrameworksUsed(id));
		}

		/// <summary>
		/// An application another application depends on cannot be deleted. Once the dependant is
		/// gone, it can be.
		/// </summary>
		[Fact]
		public void DeletesAnApplicationOnlyWithoutDependants()
		{
			int used = AddApplication(Database.Unique("used")), user = AddApplication(Database.Unique("user"));
			Database.Scalar("INSERT INTO ApplicationDependency VALUES (@p0, @p1)", user, used);
			AccessApplication access = new AccessApplication(Database.Access());
			Assert.False(access.CanDelete(used));
			Assert.True(access.CanDelete(user));
			// A blocked delete reports ChildRecordsExist instead of throwing.
			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(used).ErrorCode);
			DeleteActionResult deleted = access.DeleteItem(user);
			Assert.Equal((ErrorCode.Success, "Success"), (deleted.ErrorCode, deleted.ErrorCodeText));
			Assert.True(access.CanDelete(used));
			Assert.Equal(ErrorCode.Success, access.DeleteItem(used).ErrorCode);
			// A second delete of the same key reports NotFound.
			Assert.Equal(ErrorCode.NotFound, access.DeleteItem(used).ErrorCode);
		}
	}
}
