/*
 * Renders HTML tables, buttons and the git clone cell from the UI table library and compares the
 * markup. Fill and Items use reflection to build sample lists for any model type, so each index
 * page and reference table factory can be called in one loop. The other tests build items by hand
 * and check specific cells, JSON table data written through a page, and exact button markup.
 */
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.LookupDefinitions;
using ApplicationCatalogue.UI.Tables.Models;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using ApplicationCatalogue.UI.Tables.Utilities;
using Data.Access.Interfaces;
using Data.Access.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class UITablesTests
	{
		/// <summary>Fills every settable property: text as "Name&lt;n&gt;", numbers as n, and one item in each child list</summary>
		private static void Fill(object Item, int N, int Depth = 0)
		{
			foreach (PropertyInfo property in Item.GetType().GetProperties())
			{
				// Nullable types are unwrapped, so an int? property is filled the same way as an
				// int.
				Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				if (property.CanWrite && property.GetSetMethod() != null)
				{
					// For N = 2, a string property Name becomes "Name<2>", an int becomes 2, a
					// bool becomes false (2 % 2 is 0) and a DateTime becomes 2 January 2030. An
					// enum gets the entry at index N modulo its value count from Enum.GetValues.
					// Properties of any other type are left as they are.
					object value = type == typeof(string) ? $"{property.Name}<{N}>" : type == typeof(int) ? N : type == typeof(bool) ? N % 2 == 1 :
						type == typeof(DateTime) ? new DateTime(2030, 1, N) : type.IsEnum ? Enum.GetValues(type).GetValue(N % Enum.GetValues(type).Length) : null;
					if (value != null)
						property.SetValue(Item, value);
				}
				else if (Depth < 2 && property.GetValue(Item) is IDataItems && property.GetValue(Item) is IEnumerable list)
				{
					MethodInfo create = list.GetType().GetMethod("New");
					try
					{
						// New is called by reflection because the list's element type isn't known
						// here. If New throws, or a nested setter throws, the
						// TargetInvocationException is caught and the list is left as it is.
						Fill(create.Invoke(list, null), N, Depth + 1);
					}
					catch (TargetInvocationException)
					{
					}
				}
			}
		}

		private static object Items(Type ElementType)
		{
			// For an interface element type, a concrete non-abstract type from the models assembly
			// is used. Types whose names start with "List" are preferred.
			Type concrete = ElementType.IsInterface
				? typeof(ListServer).Assembly.GetTypes().Where(T => !T.IsAbstract && ElementType.IsAssignableFrom(T)).OrderBy(T => T.Name.StartsWith("List") ? 0 : 1).First()
				: ElementType;
			// The list is typed by the element type passed in, and the concrete type goes to its
			// constructor. Two items are then added and filled with N = 1 and N = 2.
			object items = Activator.CreateInstance(typeof(DataItems<>).MakeGenericType(ElementType), concrete);
			for (int n = 1; n <= 2; n++)
				Fill(items.GetType().GetMethod("New").Invoke(items, null), n);
			return items;
		}

		[Fact]
		public void RendersEveryIndexPageAndReferenceTable()
		{
			var factories = typeof(IndexPageTables).GetMethods(BindingFlags.Public | BindingFlags.Static)
				.Concat(typeof(ReferenceTableDefinition).GetMethods(BindingFlags.Public | BindingFlags.Static)).ToList();
			// The 25 public static factories on both classes are all checked. Adding a factory
			// changes this count.
			Assert.Equal(25, factories.Count);
			foreach (MethodInfo factory in factories)
			{
				ParameterInfo[] parameters = factory.GetParameters();
				object items = Items(parameters[0].ParameterType.GetGenericArguments()[0]);
				// Factories with two parameters get true as the second argument.
				object[] arguments = parameters.Length == 1 ? new[] { items } : new[] { items, true };
				string html = factory.Invoke(null, arguments).ToString();
				// ToString and RenderTable must give the same markup.
				Assert.Equal(html, ((dynamic)factory.Invoke(null, arguments)).RenderTable().ToString());
				Assert.StartsWith("<table ", html);
				// Three rows means a header row plus one row for each of the two filled items.
				Assert.Equal(3, Regex.Matches(html, "<tr>").Count);
				Assert.True(html.Contains("&lt;2&gt;") || html.Contains("<2>"), $"{factory.Name}: {html}");
				// These three factories must HTML-encode item text, so the raw "<2>" must not
				// appear.
				if (new[] { "AssociatedApplications", "Databases", "ReferenceTableThirdPartyDependencies" }.Contains(factory.Name))
					Assert.DoesNotContain("<2>", html);
			}
		}

		[Fact]
		public void RendersServerAndSolutionCells()
		{
			DataItems<ListWebServer> servers = new DataItems<ListWebServer>();
			ListWebServer server = servers.New();
			// The angle brackets in the name must come out encoded in the name cell.
			server.ServerName = "web<1>";
			server.UsageCount = 3;
			server.IPAddresses.Add(new ListIPAddress { IPAddressV4 = "10.0.0.1", FixedIPAddress = true });
			server.IPAddresses.Add(new ListIPAddress { IPAddressV6 = "::1" });
			WebSite site = server.WebSites.New();
			site.SiteName = "Shop";
			site.InstanceType = ApplicationCatalogue.Models.Enumerations.InstanceType.Production;
			site.Bindings.New().WebAddress = "https://b.example";
			// The bindings are added b before a. The pattern below expects a before b, so bindings
			// are rendered in address order.
			site.Bindings.New().WebAddress = "https://a.example";
			string html = IndexPageTables.WebServers(servers).ToString();
			Assert.Contains("<td>web&lt;1&gt;</td>", html);
			Assert.Contains("<td class=\"text-centre\">", html);
			Assert.Contains("<td>3</td>", html);
			Assert.Contains("<p>* Means the IP address is fixed</p>", html);
			Assert.Matches("a\\.example.*b\\.example", html);

			DataItems<ListSolution> solutions = new DataItems<ListSolution>();
			ListSolution solution = solutions.New();
			solution.Id = 4;
			solution.SolutionName = "Catalogue";
			solution.SourceControl = "https://git.example/catalogue.git";
			// A solution with dependent applications gets a disabled delete button.
			solution.HasDependentApplications = true;
			html = IndexPageTables.Solutions(solutions, true).ToString();
			Assert.Contains("data-copy-value=\"git clone https://git.example/catalogue.git\" title=\"Copy the https git clone\"", html);
			Assert.Contains("btn-danger delete-button btn-sm disabled", html);
			Assert.Contains("href=\"/Solutions/Edit/4\"", html);
		}

		[Fact]
		public void WritesTableDataForAPage()
		{
			DataItems<ListSolution> solutions = new DataItems<ListSolution>();
			ListSolution solution = solutions.New();
			solution.Id = 9;
			solution.SolutionName = "A&B";
			solution.SourceControl = "";
			StringWriter writer = new StringWriter();
			// The page's writer captures what GetTableDataForData writes, which is parsed as JSON
			// below.
			Page page = new Page { ViewData = new ViewDataDictionary<int>(), ViewContext = new ViewContext { Writer = writer } };
			IndexPageTables.Solutions(solutions, false).GetTableDataForData(page);
			JObject data = JObject.Parse(writer.ToString());
			Assert.Equal(new[] { "Solution Name", "Source Control", "Applications In Solution", "&nbsp;" }, data["HeaderCells"].Values<string>());
			Assert.Equal(9, (int)data["Rows"][0]["ItemId"]);
			// The ampersand in the solution name comes back HTML-encoded inside the JSON cell.
			Assert.Equal("A&amp;B", (string)data["Rows"][0]["Cells"][0]);
		}

		private class Page : WebViewPage<int>
		{
			/// <summary>
			/// Left empty because only the ViewContext writer is used.
			/// </summary>
			public override void Execute()
			{
			}
		}

		[Fact]
		public void RendersButtonsAndButtonLists()
		{
			Assert.Equal("<a href=\"/Apps/Edit/5\" class=\"btn btn-primary btn-sm\" ><i class=\"fa-regular fa-pen-to-square me-1\"></i>Edit</a>",
				new EditButton(5, "Apps").ToString());
			Assert.Equal("<button type=\"button\" class=\"btn btn-danger delete-button btn-sm disabled\" data-controller=\"Apps\" data-action=\"Delete\" " +
			             "data-item-id=\"5\"><i class=\"fa-regular fa-trash fa-fw\"></i></button>",
				new DeleteButton(5, "Apps") { Disabled = true, HideCaption = true }.ToString());
			// With AsRouteParameter false the item id goes into the query string, after the route
			// parameters and the verb. ToolTip wraps the link in a tooltip span.
			EditButton routed = new EditButton("Reference", "Save") { ItemId = 2, AsRouteParameter = false, ToolTip = "t", RouteParameters = { "Languages", 1 } };
			Assert.Equal("<span data-bs-toggle=\"tooltip\" title=\"t\"><a href=\"/Reference/Languages/1/Save/?Id=2\" class=\"btn btn-primary btn-sm\" >" +
			             "<i class=\"fa-regular fa-pen-to-square me-1\"></i>Edit</a></span>", routed.ToString());
			AddButton modal = new LookupAddItem { Caption = "Add Language", ModalId = "mdlAdd", TogglesModal = true };
			Assert.Contains("data-bs-toggle=\"modal\" data-bs-target=\"#mdlAdd\"", modal.ToString());
			// A button that isn't visible renders as an empty string.
			Assert.Equal("", new ActivateButton("Apps") { Visible = false }.ToString());
			Assert.Contains("href=\"/Apps/Activate/5\"", new ActivateButton(5, "Apps").ToString());
			Assert.Contains("href=\"/Apps/Deactivate/5\"", new DeactivateButton(5, "Apps").ToString());
			// AddRouteParametersAfterVerb places the route parameters between the verb and the
			// item id.
			Assert.Contains("href=\"/Reference/Edit/Languages/2\"", new EditButton(2, "Reference") { AddRouteParametersAfterVerb = true, RouteParameters = { "Languages" } }.ToString());

			DeleteButton enabled = new DeleteButton("Apps") { Disabled = true };
			// The button is rendered once while disabled. Rendering it again after Disabled is
			// cleared must drop "disabled", so the markup is rebuilt on every render.
			enabled.ToString();
			enabled.Disabled = false;
			Assert.DoesNotContain("disabled", enabled.ToString());
			// A ButtonList renders its buttons' markup joined by a single space.
			Assert.Equal(new EditButton(1, "A") + " " + new AddLink("Link", "m", 3),
				new ButtonList { new EditButton(1, "A"), new AddLink("Link", "m", 3) }.RenderButtons().ToString());
		}

		[Fact]
		public void GivesTheGitCloneCell()
		{
			Assert.Equal("<i class=\"fa-regular fa-copy me-1 copy-item\" data-toggle=\"tooltip\" data-copy-value=\"git clone https://h/r.git\" " +
			             "title=\"Copy the https git clone\"></i>https://h/r.git", UITablesGlobalUtilities.GetGitCloneString("https://h/r.git", true));
			// An http address gets the "http" tooltip and a warning icon, and its ampersand is
			// encoded.
			Assert.Equal("<i class=\"fa-regular fa-copy me-1 copy-item\" data-toggle=\"tooltip\" data-copy-value=\"git clone http://h/a&amp;b.git\" " +
			             "title=\"Copy the http git clone\"></i><i class=\"fa-regular fa-triangle-exclamation text-danger me-1\"></i>http://h/a&amp;b.git",
				UITablesGlobalUtilities.GetGitCloneString("http://h/a&b.git", true));
			// With the flag false, the address is returned as plain text.
			Assert.Equal("https://h/r.git", UITablesGlobalUtilities.GetGitCloneString("https://h/r.git", false));
			// An address not ending in ".git" gets no copy icon.
			Assert.Equal("https://h/r", UITablesGlobalUtilities.GetGitCloneString("https://h/r", true));
		}
	}
}
