/*
 * Server list row that adds an always-present collection of WebSite items.
 */
using ApplicationCatalogue.Models.Display.WebServer;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

public class ListWebServer: ListServer {
    public DataItems<WebSite> WebSites { get; } = new();
}
