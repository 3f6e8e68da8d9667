/*
 * Tests the server-side data access classes against a live database. It covers database servers,
 * importing a server's database list through a MySqlConnector connection, database instances with
 * their databases, and IP addresses. Rows the access classes create are found again through IdOf,
 * or through returned item ids where they exist. Child rows such as IP addresses, instances and
 * application links are inserted directly so usage counts and delete refusals can be checked.
 * Every add and update that needs a session gets the same shared Session.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.DatabaseServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using MySqlConnector;
using System;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class ServerDataAccessTests
	{
		/// <summary>
		/// Built from a new Guid through UserSession's conversion from Guid. It is shared by all
		/// tests in the class.
		/// </summary>
		private static readonly UserSession Session = Guid.NewGuid();

		private static int IdOf(string Table, string Column, string Name) => Convert.ToInt32(Database.Scalar($"SELECT MAX(Id) FROM {Table} WHERE {Column} = @p0", Name));

		[Fact]
		public void ManagesDatabaseServers()
		{
			AccessDatabaseServers access = new AccessDatabaseServers(Database.Access());
			string name = Database.Unique("dbs");
			int os = Database.Insert("INSERT INTO OperatingSystem (OperatingSystem) VALUES (@p0)", Database.Unique("os"));
			// The server is added with CanUseDNS set. It has no id yet, so the id is read back by
			// name on the next line.
			access.AddItem(new AddEditDatabaseServer { ServerName = name, InstanceType = InstanceType.Production, OperatingSystemId = os, CanUseDNS = true }, Session);
			int id = IdOf("Server", "ServerName", name);
			// The update leaves CanUseDNS unset. The assertions below read it back as false, so
			// the update writes every field rather than only the ones given.
			access.UpdateItem(new AddEditDatabaseServer { Id = id, ServerName = name, InstanceType = InstanceType.UAT, OperatingSystemId = os, PrimaryServer = true }, Session);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4, FixedIP) VALUES (@p0, '10.0.0.9', TRUE)", id);
			int instance = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId, InstanceName, InstancePort) VALUES (@p0, 'SQL1', 1500)", id);
			Database.Insert("INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName, InstanceTypeId) VALUES (@p0, 'Sales', 3)", instance);
			int application = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('uses db server')");
			// The application link gives the server a UsageCount of 1. It also makes the delete
			// further down return ChildRecordsExist.
			Database.Scalar("INSERT INTO ApplicationServer VALUES (@p0, @p1)", application, id);

			ListDatabaseServer listed = access.RetrieveItems().Single(S => S.Id == id);
			Assert.Equal((InstanceType.UAT, true, false, 1), (listed.InstanceType, listed.PrimaryServer, listed.CanUseDNS, listed.UsageCount));
			Assert.Equal("10.0.0.9", listed.IPAddresses.Single().IPAddressV4);
			Assert.True(listed.IPAddresses.Single().FixedIPAddress);
			IDatabaseInstance listedInstance = listed.Instances.Single();
			Assert.Equal(("SQL1", "Sales"), (listedInstance.InstanceName, listedInstance.Databases.Single().DatabaseName));

			DisplayDatabaseServer shown = access.RetrieveItem(id);
			Assert.Equal((name, true, InstanceType.UAT), (shown.ServerName, shown.PrimaryServer, shown.InstanceType));
			// InstancePort is read through the DatabaseInstance class rather than the interface
			// returned by Instances.
			Assert.Equal((1500, InstanceType.UAT), (((DatabaseInstance)shown.Instances.Single()).InstancePort, shown.Instances.Single().Databases.Single().InstanceType));
			Assert.Equal(application, shown.RelatedApplications.Single().Id);
			Assert.Single(shown.IPAddresses);

			AddEditDatabaseServer edited = access.RetrieveItemForEdit(id);
			Assert.Equal((name, os, InstanceType.UAT, application), (edited.ServerName, edited.OperatingSystemId, edited.InstanceType, edited.RelatedApplications.Single().Id));

			Assert.Equal(ErrorCode.ChildRecordsExist, access.DeleteItem(id).ErrorCode);
			// A second server with only a name and no child rows can be deleted. It then drops out
			// of the list.
			access.AddItem(new AddEditDatabaseServer { ServerName = name + "x" }, Session);
			int free = IdOf("Server", "ServerName", name + "x");
			Assert.Equal(ErrorCode.Success, access.DeleteItem(free).ErrorCode);
			Assert.DoesNotContain(access.RetrieveItems(), S => S.Id == free);
		}

		[Fact]
		public void ImportsAServersDatabases()
		{
			// The test's own connection string supplies the host, port and credentials the import
			// uses, so the import reads the same server the tests run on.
			MySqlConnectionStringBuilder connection = new MySqlConnectionStringBuilder(Database.ConnectionString);
			int server = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId) VALUES ('mariadb', 1, 1)");
			int instance = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId) VALUES (@p0)", server);
			// Dashes become underscores so the unique name can be used unquoted in CREATE DATABASE
			// and DROP DATABASE.
			string extra = Database.Unique("import").Replace("-", "_");
			Database.Scalar($"CREATE DATABASE {extra}");
			ImportConnectionInformation information = new ImportConnectionInformation
			{
				Instance = "[Default]", Port = (int)connection.Port, Username = connection.UserID, Password = connection.Password, InstanceId = instance
			};
			AccessDatabaseServers access = new AccessDatabaseServers(Database.Access());

			Assert.Equal(ErrorCode.Success, access.ImportDatabases(information, connection.Server).ErrorCode);
			DisplayDatabaseInstance imported = new AccessDatabaseInstances(Database.Access()).RetrieveItem(instance);
			// The catalogue's own database is imported as existing and with the Development
			// instance type.
			Assert.Contains(imported.Databases, D => D.DatabaseName == "ApplicationCatalogue" && D.DatabaseExists && D.InstanceType == InstanceType.Development);
			Assert.Contains(imported.Databases, D => D.DatabaseName == extra);
			Assert.Contains("MariaDB", imported.Version);

			Database.Scalar($"DROP DATABASE {extra}");
			// With DeleteMissingDatabases set, a second import removes the database rows that are
			// no longer on the server. The dropped database must therefore disappear.
			information.DeleteMissingDatabases = true;
			Assert.Equal(ErrorCode.Success, access.ImportDatabases(information, connection.Server).ErrorCode);
			Assert.DoesNotContain(new AccessDatabaseInstances(Database.Access()).RetrieveItem(instance).Databases, D => D.DatabaseName == extra);

			int other = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId) VALUES (@p0)", server);
			information.InstanceId = other;
			// A wrong password on a fresh instance makes the import fail with InternalServerError
			// and a fixed message. No database rows are written for that instance.
			information.Password = "wrong";
			IAPIActionResult failed = access.ImportDatabases(information, connection.Server);
			Assert.Equal(ErrorCode.InternalServerError, failed.ErrorCode);
			Assert.Equal("Failed to import databases from remote server.", ((ActionResponse)failed).ErrorMessage);
			Assert.Empty(new AccessDatabaseInstances(Database.Access()).RetrieveItem(other).Databases);
		}

		[Fact]
		public void ManagesDatabaseInstancesAndDatabases()
		{
			int server = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES ('instances', 1)");
			AccessDatabaseInstances instances = new AccessDatabaseInstances(Database.Access());
			instances.AddItem(new AddEditDatabaseInstance { ServerId = server, InstanceName = "FIRST", Version = "1" }, Session);
			// RetrieveItems takes the server id. Single relies on this server being new and having
			// only this instance.
			ListDatabaseInstance instanceListed = instances.RetrieveItems(server).Single();
			instances.UpdateItem(new AddEditDatabaseInstance { Id = instanceListed.Id, InstanceName = "MAIN", InstancePort = 1444, Version = "2" }, Session);

			AccessDatabase databases = new AccessDatabase(Database.Access());
			databases.AddItem(new AddEditDatabase { DatabaseServerInstanceId = instanceListed.Id, DatabaseName = "Stock", InstanceType = InstanceType.Test, IsReplicated = true }, Session);
			ListDatabase databaseListed = databases.RetrieveItems(instanceListed.Id).Single();
			Assert.Equal(("Stock", InstanceType.Test, true, 0), (databaseListed.DatabaseName, databaseListed.InstanceType, databaseListed.IsReplicated, databaseListed.UsageCount));
			// Models.Data.Database is written out in full because Database alone names the test
			// helper. IsReplicated is left unset here and reads back false further down.
			databases.UpdateItem(new ApplicationCatalogue.Models.Data.Database { Id = databaseListed.Id, DatabaseName = "Stock2", InstanceType = InstanceType.Production, DatabaseExists = true, Notes = "n" }, Session);
			int application = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('uses stock')");
			Database.Scalar("INSERT INTO ApplicationDatabase VALUES (@p0, @p1)", application, databaseListed.Id);

			// The application linked to the database raises the instance's usage count to 1 as
			// well as the database's.
			Assert.Equal(1, instances.RetrieveItems(server).Single().UsageCount);
			DisplayDatabaseInstance instance = instances.RetrieveItem(instanceListed.Id);
			Assert.Equal(("MAIN", 1444, "2", server, "instances"), (instance.InstanceName, instance.InstancePort, instance.Version, instance.ServerId, instance.ServerName));
			Assert.Equal(("Stock2", 1), (instance.Databases.Single().DatabaseName, ((ListDatabase)instance.Databases.Single()).UsageCount));

			DisplayDatabase shown = databases.RetrieveItem(databaseListed.Id);
			Assert.Equal(("Stock2", InstanceType.Production, false, "n", instanceListed.Id, server),
				(shown.DatabaseName, shown.InstanceType, shown.IsReplicated, shown.Notes, shown.DatabaseServerInstanceId, shown.ServerId));
			AddEditDatabase edited = databases.RetrieveItemForEdit(databaseListed.Id);
			Assert.Equal(("Stock2", server), (edited.DatabaseName, edited.ServerId));
			Assert.Equal(application, new AccessRelatedApplications(Database.Access()).ApplicationsRelatedToDatabase(databaseListed.Id).Single().Id);

			// While the application link exists, both the database and its instance refuse
			// deletion.
			Assert.Equal(ErrorCode.ChildRecordsExist, databases.DeleteItem(databaseListed.Id).ErrorCode);
			Assert.Equal(ErrorCode.ChildRecordsExist, instances.DeleteItem(instanceListed.Id).ErrorCode);
			Database.Scalar("DELETE FROM ApplicationDatabase WHERE DatabaseId = @p0", databaseListed.Id);
			// Once the link is removed, the database is deleted before its instance, and then the
			// server has no instances left.
			Assert.Equal(ErrorCode.Success, databases.DeleteItem(databaseListed.Id).ErrorCode);
			Assert.Equal(ErrorCode.Success, instances.DeleteItem(instanceListed.Id).ErrorCode);
			Assert.Empty(instances.RetrieveItems(server));
		}

		[Fact]
		public void ManagesIPAddresses()
		{
			int first = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES ('ip1', 10)");
			int second = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId) VALUES ('ip2', 10)");
			AccessIPAddress access = new AccessIPAddress(Database.Access());
			// AddItem returns the new row's id in ItemId along with Success and the message
			// "Success".
			ActionResponse added = access.AddItem(new AddEditIPAddress { ServerId = first, IPAddressV4 = "192.168.0.1", FixedIPAddress = true });
			Assert.Equal((ErrorCode.Success, "Success"), (added.ErrorCode, added.ErrorMessage));
			Assert.Equal(first, Convert.ToInt32(Database.Scalar("SELECT ServerId FROM IPAddress WHERE Id = @p0", added.ItemId)));
			// An IP address for a server id that doesn't exist is refused with NotFound.
			Assert.Equal(ErrorCode.NotFound, access.AddItem(new AddEditIPAddress { ServerId = -1, IPAddressV4 = "1.1.1.1" }).ErrorCode);

			// The update sends only an IPv6 address. The query below checks that IPv4 is now NULL
			// and FixedIP is 0, so the update replaces every column.
			access.UpdateItem(new AddEditIPAddress { Id = added.ItemId, ServerId = first, IPAddressV6 = "fe80::1" });
			Assert.Equal("fe80::1|0", Database.Scalar("SELECT CONCAT(IPAddressV6, '|', FixedIP) FROM IPAddress WHERE Id = @p0 AND IPAddressV4 IS NULL", added.ItemId));
			// Reassigning moves the address to the second server without changing its id.
			access.ReassignIPAddress(added.ItemId, second);
			Assert.Equal(second, Convert.ToInt32(Database.Scalar("SELECT ServerId FROM IPAddress WHERE Id = @p0", added.ItemId)));
			Assert.Equal(ErrorCode.Success, access.DeleteItem(added.ItemId).ErrorCode);
			Assert.Null(Database.Scalar("SELECT Id FROM IPAddress WHERE Id = @p0", added.ItemId));
		}
	}
}
