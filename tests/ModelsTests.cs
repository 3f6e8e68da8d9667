/*
 * Unit tests for the models library that run on in-memory data: reference tables mapped to closed
 * access types, DisplayApplication's server list per environment built from DataRows, Clone and
 * Assign on records and lookup definitions, the AddItems and Join list helpers, the predefined
 * drop-down definitions, and the texts of action results.
 */
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Helpers;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.LookupDefinitions;
using ApplicationCatalogue.Models.ReferenceTables;
using ApplicationCatalogue.Models.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class ModelsTests
	{
		[Fact]
		public void MapsEveryReferenceTableToItsAccessClass()
		{
			// Given the open generic type, the map holds its closed form for each reference table,
			// keyed by the ReferenceTable value.
			Dictionary<ReferenceTable, Type> map = DataModelsLibraryGlobalUtilities.GetReferenceTableClasses(typeof(AccessReferenceTableData<>));
			// Every ReferenceTable value except ArtificialIntelligenceBot must be a key; the keys
			// are sorted before comparing because dictionary order is not guaranteed.
			Assert.Equal(Enum.GetValues(typeof(ReferenceTable)).Cast<ReferenceTable>().Except(new[] { ReferenceTable.ArtificialIntelligenceBot }), map.Keys.OrderBy(K => K));
			Assert.Equal(typeof(AccessReferenceTableData<ReferenceTableLanguages>), map[ReferenceTable.Languages]);
			Assert.Equal(typeof(AccessReferenceTableData<ReferenceTableVirtualizationSoftware>), map[ReferenceTable.VirtualizationSoftware]);
		}

		[Fact]
		public void PopulatesAServerListPerEnvironment()
		{
			DataTable servers = new DataTable();
			// Column types follow the names: Id, InstanceType and Role are int; columns ending in
			// Name, plus Notes, CloudProvider and OperatingSystem, are string; the rest are bool.
			foreach (string column in new[] { "Id", "CanUseDNS", "InstanceType", "LoadBalanced", "ServerName", "Notes", "IsPrimaryServer", "Serverless", "VirtualServer",
				         "CloudProvider", "OperatingSystem", "Role" })
				servers.Columns.Add(column, column == "Id" || column == "InstanceType" || column == "Role" ? typeof(int) : column.EndsWith("Name") || column == "Notes" ||
				                                                                                           column == "CloudProvider" || column == "OperatingSystem" ? typeof(string) : typeof(bool));
			// Rows 1 and 2 have InstanceType 4 and row 3 has 2, so the filter below passes only
			// prod-db and prod-web as production.
			servers.Rows.Add(1, true, 4, false, "prod-db", "", true, false, false, null, "Linux", 1);
			servers.Rows.Add(2, false, 4, false, "prod-web", "", false, false, true, "Cloud", "Linux", 5);
			servers.Rows.Add(3, false, 2, false, "test-web", "", false, false, true, null, "Linux", 5);

			DisplayApplication application = new DisplayApplication();
			// The list returned for an environment is stored, so GetServerList hands back that
			// same instance.
			var production = application.PopulateServerList(InstanceType.Production, servers.AsEnumerable().Where(R => R.Field<int>("InstanceType") == 4));
			Assert.Equal(new[] { "prod-db", "prod-web" }, production.Select(S => S.ServerName));
			// prod-web's Role of 5 comes out as ServerRole.WebServer.
			Assert.Equal(ServerRole.WebServer, production.Last().Role);
			Assert.Same(production, application.GetServerList(InstanceType.Production));
			Assert.False(application.SkipTab(InstanceType.Production));
			// No rows gives null rather than an empty list, and SkipTab is then true for that
			// environment.
			Assert.Null(application.PopulateServerList(InstanceType.UAT, Enumerable.Empty<DataRow>()));
			Assert.True(application.SkipTab(InstanceType.UAT));
		}

		[Fact]
		public void ClonesAndAssignsRecords()
		{
			ListApplicationContact contact = new ListApplicationContact { Id = 3, ContactName = "Ann", EmailAddress = "ann@example.com", PrimaryContactCount = 2 };
			// Clone gives a separate object with every field copied; Assign copies into an
			// instance that already exists.
			ListApplicationContact copy = (ListApplicationContact)contact.Clone();
			Assert.NotSame(contact, copy);
			Assert.Equal((3, "Ann", "ann@example.com", 2), (copy.Id, copy.ContactName, copy.EmailAddress, copy.PrimaryContactCount));
			ListApplicationContact target = new ListApplicationContact();
			target.Assign(contact);
			Assert.Equal("Ann", target.ContactName);

			LookupDefinitionToRender lookup = LookupDefinitionToRender.ReferenceTableInstanceType;
			// The clone holds new option objects whose captions and DataItems contents match the
			// source, and it keeps the additional styles.
			LookupDefinitionToRender lookupCopy = (LookupDefinitionToRender)lookup.Clone();
			Assert.Equal(lookup.Options.Select(O => O.Caption), lookupCopy.Options.Select(O => O.Caption));
			Assert.NotSame(lookup.Options[0], lookupCopy.Options[0]);
			Assert.Equal(lookup.Options[0].DataItems, lookupCopy.Options[0].DataItems);
			Assert.Equal(new[] { "instance-type" }, lookupCopy.AdditionalStyles);

			var addresses = LookupDefinitionToRender.SystemDataServerIPAddress;
			// An option is added so the clone of a LookupDefinition<IPAddressSelectOptions> can be
			// shown to copy ServerId as well as Id and Caption.
			addresses.Options.Add(new IPAddressSelectOptions { Id = 7, ServerId = 4, Caption = "10.0.0.7" });
			var addressesCopy = (LookupDefinition<IPAddressSelectOptions>)addresses.Clone();
			Assert.Equal((7, 4, "10.0.0.7"), (addressesCopy.Options[0].Id, addressesCopy.Options[0].ServerId, addressesCopy.Options[0].Caption));
		}

		[Fact]
		public void ListHelpersSkipNullsAndJoin()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Count", typeof(int));
			table.Rows.Add("a", 1);
			table.Rows.Add(null, null);
			table.Rows.Add("b", 3);
			List<string> names = new List<string>();
			// AddItems reads the named column from each row and skips the null row; it appends to
			// what the list already holds, as the leading 0 in counts shows.
			names.AddItems(table, "Name");
			List<int> counts = new List<int> { 0 };
			counts.AddItems(table, "Count");
			// Join separates with a single space by default, and an empty list joins to "".
			Assert.Equal("a b", names.Join());
			Assert.Equal("a,b", names.Join(","));
			Assert.Equal(new[] { 0, 1, 3 }, counts);
			Assert.Equal("", new List<string>().Join());
		}

		[Fact]
		public void DefinesDropDownsToRender()
		{
			LookupDefinitionToRender instanceTypes = LookupDefinitionToRender.ReferenceTableInstanceType;
			Assert.Equal(("Instance Type:", "ddlInstanceType", "InstanceType", true, false), (instanceTypes.Caption, instanceTypes.ControlId, instanceTypes.Name,
				instanceTypes.Required, instanceTypes.MultiSelect));
			// Options are expected in alphabetical order of caption.
			Assert.Equal(new[] { "Development", "Mixed Environments", "Production", "Test", "UAT", "Unknown", "Utility" }, instanceTypes.Options.Select(O => O.Caption));
			ExtendedSelectOption production = instanceTypes.Options.Single(O => O.Caption == "Production");
			// Production's Id and Value are both 4, the number used as InstanceType in the server
			// rows above.
			Assert.Equal((4, 4), (production.Id, production.Value));
			Assert.Equal("fa-regular fa-industry-windows", production.DataItems["data-item-style"]);
			// Each read of the property gives a new instance, so changing one does not affect
			// later reads.
			Assert.NotSame(instanceTypes, LookupDefinitionToRender.ReferenceTableInstanceType);

			LookupDefinitionToRender languages = LookupDefinitionToRender.ReferenceTableLanguages;
			// The languages definition offers an add-item entry that toggles the mdlAddLanguage
			// modal.
			Assert.Equal(("Add Language", "mdlAddLanguage", true), (languages.AddItem.Caption, languages.AddItem.ModalId, languages.AddItem.TogglesModal));
			Assert.Equal("Please select a value", languages.PlaceHolder);
			Assert.Equal("LinkedIPAddress", LookupDefinitionToRender.SystemDataServerIPAddress.Name);
		}

		[Fact]
		public void GivesActionResultTexts()
		{
			Assert.Equal("Success", ActionResponse.Success.ErrorMessage);
			Assert.Equal("Success", DeleteActionResult.Success.ErrorCodeText);
			ActionResponse response = new ActionResponse { ErrorCode = ErrorCode.NotFound };
			// With no message set, ErrorMessage falls back to the code's text; a message that is
			// set wins, while a whitespace ErrorCodeText still yields the code's text.
			Assert.Equal(("Record Not Found", "Record Not Found"), (response.ErrorCodeText, response.ErrorMessage));
			response.ErrorMessage = "No such server";
			response.ErrorCodeText = " ";
			Assert.Equal(("Record Not Found", "No such server"), (response.ErrorCodeText, response.ErrorMessage));
			Assert.Equal("Child record exists", new DeleteActionResult { ErrorCode = ErrorCode.ChildRecordsExist }.ErrorCodeText);
		}
	}
}
