/*
 * Runs one pass through the catalogue's libraries against a live database and prints each result
 * to the console. It adds a contact, then an application whose primary contact is that contact,
 * and lists the applications. The listed applications feed an index-page table. A password is
 * hashed and checked, and the security-header filters are run by hand on a response built in
 * memory. Last, it prints a select list built from an enumeration. The steps run in that order:
 * the contact's key is needed for the application, and the application list is needed for the
 * table.
 */
using ApiFilters.Enumerations;
using ApplicationCatalogue.DataAccess.DataAccess;
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models;
using Data.Access.Factory;
using Data.Access.Models;
using Encryption;
using MVC.Utilities.Helpers;
using MVCApiFilters;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Example
{
	/// <summary>Uses the catalogue's libraries the way its web application does</summary>
	internal static class Program
	{
		/// <summary>
		/// Gives the filter run below a real controller type and an Index action, so an action
		/// descriptor can be found by reflection.
		/// </summary>
		private class HomeController : Controller
		{
			public ActionResult Index() => new EmptyResult();
		}

		private static void Main()
		{
			// The environment variable wins when it is set; the literal is used only when it is
			// absent.
			string connection = Environment.GetEnvironmentVariable("CATALOGUE_CONNECTION") ??
			                    "Server=127.0.0.1;Port=3407;User ID=catalogue;Password=catalogue;Database=ApplicationCatalogue";
			// The hours-minutes-seconds stamp keeps names from different runs apart, so the
			// lookups below by name can find this run's rows.
			string contactName = $"Example contact {DateTime.Now:HHmmss}";

			// Data access (002): add a contact and an application, then list the applications
			AccessApplicationContacts contacts = new AccessApplicationContacts(new MySqlDataAccess(connection));
			contacts.AddItem(new ApplicationContact { ContactName = contactName, EmailAddress = "contact@example.com" }, null);
			// Two runs in the same second can leave two contacts with the same name. Last takes
			// the final match in the returned order, so a repeat does not throw as Single would.
			ListApplicationContact contact = contacts.RetrieveItems().Last(C => C.ContactName == contactName);
			Console.WriteLine($"Added application contact {contact.Id}: {contact.ContactName}");

			AccessApplication applications = new AccessApplication(new MySqlDataAccess(connection));
			// PrimaryContact takes the new contact's key, which is the only link used later to
			// find this application among all those listed.
			applications.AddItem(new AddEditApplication { ApplicationName = $"Example application {DateTime.Now:HHmmss}", Active = true, PrimaryContact = contact.Id }, null);
			DataItems<ListApplication> listed = applications.RetrieveItems();
			// The contact was created in this run, so matching on its key finds the application
			// just added. Single on the next line then expects it to be the application's only
			// contact.
			ListApplication added = listed.Last(A => A.Contacts.Any(C => C.Id == contact.Id));
			Console.WriteLine($"Added application {added.Id}: {added.ApplicationName}, contact {added.Contacts.Single().ContactName}; {listed.Count} applications listed");

			// UI tables (004): the applications as an index-page table
			DataItems<RelatedApplication> rows = new DataItems<RelatedApplication>();
			// Only the key and name are copied; these are the only fields the table helper is
			// given.
			rows.AddRange(listed.Select(A => new RelatedApplication { Id = A.Id, ApplicationName = A.ApplicationName }));
			Console.WriteLine(IndexPageTables.AssociatedApplications(rows).RenderTable());

			// Encryption (005): hash and verify a password, and check it against the rules
			string hash = DataEncryption.HashString("Catalogue7!");
			Console.WriteLine($"Hash of Catalogue7!: {hash}");
			// The second string differs from the first only in the case of its first letter.
			Console.WriteLine($"Catalogue7! matches: {DataEncryption.CompareStringToHashedString("Catalogue7!", hash)}; catalogue7! matches: {DataEncryption.CompareStringToHashedString("catalogue7!", hash)}");
			// The same rules are checked on a long mixed password and on a short lowercase one.
			Console.WriteLine($"Password rules for Catalogue7!: {new PasswordValidation().ValidatePasswordRules("Catalogue7!")}; for abc: {new PasswordValidation().ValidatePasswordRules("abc")}");

			// Filters (001/007): register the security-header filters and run them on a response
			GlobalFilterCollection filters = new GlobalFilterCollection();
			// The flags are OR-ed into one value, and Register adds a filter to the collection for
			// each requested flag.
			RegisterFilters.Register(FiltersToRegister.ClacksOverheadHeaders | FiltersToRegister.EnableNoSniff | FiltersToRegister.PreventFrames |
			                         FiltersToRegister.SetContentSecurityPolicy | FiltersToRegister.SetNoReferrerPolicy | FiltersToRegister.StripSensitiveHeaders, filters);
			// The request and response are built over a StringWriter, so headers can be set and
			// read without a running server.
			HttpContextBase http = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter())));
			ControllerContext controller = new ControllerContext(http, new RouteData(), new HomeController());
			// The executed context marks the action as not cancelled and carrying no exception.
			ActionExecutedContext executed = new ActionExecutedContext(controller, new ReflectedControllerDescriptor(typeof(HomeController)).FindAction(controller, "Index"), false, null);
			// A Server header is set before the filters run, so the listing shows what
			// StripSensitiveHeaders leaves in place.
			http.Response.AddHeader("Server", "Example");
			// Each filter's instance is cast to IActionFilter; the cast throws if a registered
			// filter is not one.
			foreach (Filter filter in filters)
				((IActionFilter)filter.Instance).OnActionExecuted(executed);
			Console.WriteLine("Response headers:");
			foreach (string header in http.Response.Headers.AllKeys)
				Console.WriteLine($"  {header}: {http.Response.Headers[header]}");

			// MVC utilities (006): a <select> from an enumeration
			HtmlHelper html = new HtmlHelper(new ViewContext(), new ViewPage());
			// The name, CSS class and InstanceType.Production are passed as they stand, and the
			// markup that comes back is printed.
			Console.WriteLine(html.SelectFromEnumeration("InstanceType", true, false, false, "", "form-select", InstanceType.Production));
		}
	}
}
