/*
 * Web server display model that adds a deployment slot flag and a getter-only website collection
 * given typeof(WebSite).
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.WebServer;

public class DisplayWebServer: BaseDisplayServer {
    public bool DeploymentSlot { get; set; }
    public DataItems<IWebSite> WebSites { get; } = new DataItems<IWebSite>(typeof(WebSite));
}
