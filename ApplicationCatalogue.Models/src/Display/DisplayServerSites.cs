/*
 * Groups a server name with its websites as ListWebSite items, in a collection created empty that
 * is never replaced.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display;

public class DisplayServerSites : BaseCloneable {
    public string ServerName { get; set; }
    public DataItems<ListWebSite> Websites { get; } = new();
}
