/*
 * Tests the reference-table data access against a live database. It covers adding and updating a
 * value in each reference table that has a save model, reading a table with usage counts and
 * deleting its values, the lookup readers, and an application's join-table reads. Each test
 * inserts its own rows, most with names from Database.Unique, and asserts on those rows by id or
 * name, so rows already in the database don't affect the results.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Display.Generics;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.LookupDefinitions;
using ApplicationCatalogue.Models.ReferenceTables;
using ApplicationCatalogue.Models.Utilities;
using Data.Access.Models;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class ReferenceDataAccessTests
	{
		[Fact]
		public void AddsAndUpdatesAValueOfEachKind()
		{
			ReferenceTableDataAccess access = new ReferenceTableDataAccess(Database.Access());
			// Each entry pairs a reference table (its Key, cast to int for RetrieveItem) with the
			// reader type for that table (its Value). The reader type is constructed from
			// Database.Access() further down.
			var tables = DataModelsLibraryGlobalUtilities.GetReferenceTableClasses(typeof(AccessReferenceTableData<>));
			Assembly models = typeof(BaseSaveReferenceTable).Assembly;
			int saved = 0;
			foreach (var table in tables)
			{
				// The save model is found by naming convention, "SaveReferenceTable" followed by
				// the table key. Tables with no such type are skipped and are not counted in
				// saved.
				Type saveType = models.GetTypes().SingleOrDefault(T => T.Name == $"SaveReferenceTable{table.Key}");
				if (saveType == null)
					continue;
				BaseSaveReferenceTable value = (BaseSaveReferenceTable)Activator.CreateInstance(saveType);
				// A Notes property must have request validation turned off in its MVC metadata.
				// The save type's name is the message shown if this assertion fails.
				if (saveType.GetProperty("Notes") != null)
					Assert.False(ModelMetadataProviders.Current.GetMetadataForProperty(null, saveType, "Notes").RequestValidationEnabled, saveType.Name);
				// Every string property gets the same unique value. The added row can then be
				// found by whichever string column the list item exposes.
				string name = Database.Unique("v");
				foreach (PropertyInfo text in saveType.GetProperties().Where(P => P.PropertyType == typeof(string)))
					text.SetValue(value, name);
				access.AddItem(value);

				// The reader's generic type is only known at run time, so it is created by
				// reflection and called through dynamic.
				dynamic reader = Activator.CreateInstance(table.Value, Database.Access());
				IEnumerable values = reader.RetrieveItem((int)table.Key).Values;
				// Single fails if no listed value, or more than one, carries the unique name in
				// any string property.
				BaseListItem added = values.Cast<BaseListItem>().Single(V => V.GetType().GetProperties().Any(P => P.PropertyType == typeof(string) && (string)P.GetValue(V) == name));

				// The id read back is copied into the save model, so UpdateItem changes the row
				// just added rather than adding a new one.
				value.Id = added.Id;
				string renamed = Database.Unique("w");
				foreach (PropertyInfo text in saveType.GetProperties().Where(P => P.PropertyType == typeof(string)))
					text.SetValue(value, renamed);
				access.UpdateItem(value);
				values = reader.RetrieveItem((int)table.Key).Values;
				// The value is re-read by id. At least one of its string properties must now hold
				// the second unique name.
				BaseListItem updated = values.Cast<BaseListItem>().Single(V => V.Id == added.Id);
				Assert.Contains(updated.GetType().GetProperties().Where(P => P.PropertyType == typeof(string)), P => (string)P.GetValue(updated) == renamed);
				saved++;
			}

			// Exactly 11 reference tables are expected to have a matching save model. Adding or
			// removing a SaveReferenceTable type changes this count.
			Assert.Equal(11, saved);
		}

		[Fact]
		public void ReadsATableWithUsageAndOneValueAndDeletesValues()
		{
			// Two groups are created. Only the first gets child applications, so the two rows
			// differ only in usage.
			string used = Database.Unique("group"), unused = Database.Unique("group");
			int usedId = Database.Insert("INSERT INTO ApplicationGroup (GroupName, GroupDescription) VALUES (@p0, 'in use')", used);
			int unusedId = Database.Insert("INSERT INTO ApplicationGroup (GroupName, GroupDescription) VALUES (@p0, 'free')", unused);
			// Two applications point at the used group. That gives it a UsageCount of 2 and makes
			// CanDelete false, while the other group stays deletable.
			Database.Insert("INSERT INTO Application (ApplicationName, ApplicationGroupId) VALUES ('a1', @p0), ('a2', @p0)", usedId);

			var reader = new AccessReferenceTableData<ReferenceTableApplicationGroup>(Database.Access());
			SystemReferenceTable<ReferenceTableApplicationGroup> table = reader.RetrieveItem((int)ReferenceTable.ApplicationGroup);
			// CanDeleteValues is a flag on the whole table, separate from each value's CanDelete.
			Assert.Equal(("Application Groups", true), (table.Title, table.CanDeleteValues));
			ReferenceTableApplicationGroup usedValue = table.Values.Single(V => V.Id == usedId);
			Assert.Equal((used, "in use", 2, false), (usedValue.GroupName, usedValue.GroupDescription, usedValue.UsageCount, usedValue.CanDelete));
			Assert.True(table.Values.Single(V => V.Id == unusedId).CanDelete);

			// The single-value read takes the table id and value id as parameters. It must report
			// the same CanDelete as the full table read.
			ReferenceTableApplicationGroup one = reader.RetrieveReferenceTableValue(new Parameter("@ReferenceTableId", ReferenceTable.ApplicationGroup), new Parameter("@Id", usedId));
			Assert.Equal((used, false), (one.GroupName, one.CanDelete));
			Assert.True(reader.RetrieveReferenceTableValue(new Parameter("@ReferenceTableId", ReferenceTable.ApplicationGroup), new Parameter("@Id", unusedId)).CanDelete);

			ReferenceTableDataAccess access = new ReferenceTableDataAccess(Database.Access());
			// Deleting the used group is refused with a fixed error code and message.
			ActionResponse refused = access.DeleteItem(ReferenceTable.ApplicationGroup, usedId);
			Assert.Equal((ErrorCode.ChildRecordsExist, "Child record exists"), (refused.ErrorCode, refused.ErrorMessage));
			// The first delete of the free group succeeds. Repeating it returns NotFound because
			// the row is gone.
			Assert.Equal(ErrorCode.Success, access.DeleteItem(ReferenceTable.ApplicationGroup, unusedId).ErrorCode);
			Assert.Equal(ErrorCode.NotFound, access.DeleteItem(ReferenceTable.ApplicationGroup, unusedId).ErrorCode);
			// The ServerRole table refuses any delete with UnableToDeleteValues, even for an id
			// that need not exist.
			Assert.Equal(ErrorCode.UnableToDeleteValues, access.DeleteItem(ReferenceTable.ServerRole, 99).ErrorCode);
		}

		[Fact]
		public void ReadsLookups()
		{
			string name = Database.Unique("db-server");
			// The role id inserted here has to match ServerRole.DatabaseServer for the lookup
			// filtered by that role to return this server.
			int serverId = Database.Insert("INSERT INTO Server (ServerName, ServerRoleId, InstanceTypeId) VALUES (@p0, 1, 4)", name);
			Database.Insert("INSERT INTO IPAddress (ServerId, IPAddressV4, FixedIP) VALUES (@p0, '10.1.2.3', TRUE)", serverId);
			int instanceId = Database.Insert("INSERT INTO DatabaseServerInstance (ServerId) VALUES (@p0)", serverId);
			// The database takes the server's unique name, so the Databases lookup can be searched
			// by caption.
			Database.Insert("INSERT INTO CatalogueDatabase (DatabaseServerInstanceId, DatabaseName) VALUES (@p0, @p1)", instanceId, name);
			// An end-of-support date in the past gives the framework option the "text-danger"
			// display class checked below.
			int frameworkId = Database.Insert("INSERT INTO DotNetFramework (DotNetVersion, EndOfSupport) VALUES (@p0, '2001-01-01')", Database.Unique("net"));

			var servers = new AccessServersForLookupServerRoles(Database.Access()).RetrieveItems(new Parameters { new Parameter("@ServerRole", ServerRole.DatabaseServer) });
			ExtendedSelectOption server = servers.Single(S => S.Id == serverId);
			Assert.Equal((name, serverId), (server.Caption, server.Value));
			// The same server must be absent from the web server lookup, so the role filter
			// excludes it.
			Assert.DoesNotContain(new AccessServersForLookupServerRoles(Database.Access()).RetrieveItems(new Parameters { new Parameter("@ServerRole", ServerRole.WebServer) }),
				S => S.Id == serverId);

			Assert.Contains(new AccessDataTableForLookup(Database.Access()).RetrieveItems((int)DataTables.Databases), O => O.Caption == name);
			int contactId = Database.Insert("INSERT INTO Contact (ContactName) VALUES (@p0)", name);
			Assert.Contains(new AccessDataTableForLookup(Database.Access()).RetrieveItems((int)DataTables.ApplicationContact), O => O.Id == contactId && O.Caption == name);

			var frameworks = new AccessDataForLookup<ExtendedSelectOption>(Database.Access(), "RetrieveReferenceTableForLookup")
				.RetrieveItems(new Parameters { new Parameter("@ReferenceTable", ReferenceTable.DotNetFramework) });
			Assert.Equal("text-danger", frameworks.Single(F => F.Id == frameworkId).DataItems["data-display-class"]);
			// A date nine months ahead counts as expiring, so this value shows SupportExpiring
			// true and "text-warning".
			int expiringId = Database.Insert("INSERT INTO DotNetFramework (DotNetVersion, EndOfSupport) VALUES (@p0, CURDATE() + INTERVAL 9 MONTH)", Database.Unique("net"));
			ReferenceTableDotNetFramework expiring = new AccessReferenceTableData<ReferenceTableDotNetFramework>(Database.Access())
				.RetrieveItem((int)ReferenceTable.DotNetFramework).Values.Single(V => V.Id == expiringId);
			Assert.Equal((true, "text-warning"), (expiring.SupportExpiring, expiring.DisplayClass));

			// An IP address option's caption is followed by " *" when the address is fixed. The
			// option also carries the owning server's name as a data item.
			var addresses = new AccessDataForLookup<IPAddressSelectOptions>(Database.Access(), "RetrieveSystemDataForLookup")
				.RetrieveItems(new Parameters { new Parameter("@SystemData", SystemData.ServerIPAddress) });
			IPAddressSelectOptions address = addresses.Single(A => A.ServerId == serverId);
			Assert.Equal(("10.1.2.3 *", name), (address.Caption, address.DataItems["data-server-name"]));
		}

		[Fact]
		public void ReadsAnApplicationsJoinValues()
		{
			int applicationId = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('joined')");
			int otherId = Database.Insert("INSERT INTO Application (ApplicationName) VALUES ('other')");
			int contactId = Database.Insert("INSERT INTO Contact (ContactName) VALUES ('joined contact')");
			// Three reference values are linked, two of them under the same table id. They are
			// inserted as 5 then 3 and expected back as { 3, 5 }, so these reads return ids in
			// ascending order.
			Database.Scalar("INSERT INTO ApplicationReferenceValue VALUES (@p0, 12, 5), (@p0, 12, 3), (@p0, 4, 9)", applicationId);
			Database.Scalar("INSERT INTO ApplicationDependency VALUES (@p0, @p1)", applicationId, otherId);
			Database.Scalar("INSERT INTO ApplicationProductSpecialist VALUES (@p0, @p1, TRUE)", applicationId, contactId);

			Assert.Equal(new[] { 3, 5 }, new AccessJoinReferenceTableData(Database.Access(), applicationId, ReferenceTable.Languages).RetrieveJoinTableData().Select(J => J.Id));
			Assert.Equal(new[] { 9 }, new AccessJoinTableData(Database.Access(), applicationId, ReferenceTable.DotNetFramework).RetrieveJoinTableData().Select(J => J.Id));
			Assert.Equal(new[] { otherId }, new AccessJoinSystemTableData(Database.Access(), applicationId, SystemData.Application).RetrieveJoinTableData().Select(J => J.Id));
			Assert.Equal(new[] { contactId },
				new AccessJoinSystemTableData(Database.Access(), applicationId, SystemData.ApplicationProductSpecialist).RetrieveJoinTableData().Select(J => J.Id));
			// No solution link is inserted for the application, so this read must return an empty
			// result.
			Assert.Empty(new AccessJoinSystemTableData(Database.Access(), applicationId, SystemData.ApplicationSolution).RetrieveJoinTableData());
		}
	}
}
