/*
 * Web server add/edit model: the shared server fields plus a get-only WebSites collection, created
 * at construction with typeof(WebSite) passed in.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditWebServer : BaseAddEditServer
	{
		public DataItems<IWebSite> WebSites { get; } = new DataItems<IWebSite>(typeof(WebSite));
	}
}
