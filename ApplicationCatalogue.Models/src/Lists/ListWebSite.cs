/*
 * Website list row implementing IWebSite, with the server, site name, path, instance type and
 * notes. Bindings is getter-only and given typeof(DisplayServerBinding).
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

public class ListWebSite: BaseCloneable, IWebSite {
    public IDataItems<IDisplayServerBinding> Bindings { get; } = new DataItems<IDisplayServerBinding>(typeof(DisplayServerBinding));
    /// <summary>
    /// Unlike Bindings, ChildItems is settable and null until assigned, and here it carries no
    /// Ignore attribute.
    /// </summary>
    public IDataItems<IChildVirtualDirectoryOrApplication> ChildItems { get; set; }
    public InstanceType InstanceType { get; set; }
    public string Notes { get; set; }
    public string PathForFiles { get; set; }
    public int ServerId { get; set; }
    public string ServerName { get; set; }
    public string SiteName { get; set; }
}
