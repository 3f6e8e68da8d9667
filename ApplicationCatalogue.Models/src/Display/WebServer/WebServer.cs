/*
 * Server model that adds a getter-only, never-null collection of websites, given typeof(WebSite)
 * at construction.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.WebServer;

public class WebServer: BaseServer, IWebServer {
    public IDataItems<IWebSite> WebSites { get; } = new DataItems<IWebSite>(typeof(WebSite));
}
