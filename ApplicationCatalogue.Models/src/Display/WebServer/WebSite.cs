/*
 * Website record implementing IWebSite, with the server id and name, site name, file path,
 * instance type and notes. Bindings is getter-only and created empty, while ChildItems is settable
 * and starts null. Both are marked Ignore.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.Models.Display.WebServer;

public class WebSite: BaseCloneable, IWebSite {
    /// <summary>
    /// Not mapped; rows are created as DisplayServerBinding when added.
    /// </summary>
    [Ignore]
    public IDataItems<IDisplayServerBinding> Bindings { get; } = new DataItems<IDisplayServerBinding>(typeof(DisplayServerBinding));
    /// <summary>
    /// Callers must assign ChildItems before use, since nothing here initializes it.
    /// </summary>
    [Ignore]
    public IDataItems<IChildVirtualDirectoryOrApplication> ChildItems { get; set; }

    public InstanceType InstanceType { get; set; }

    public string Notes { get; set; }

    public string PathForFiles { get; set; }
    public int ServerId { get; set; }
    public string ServerName { get; set; }
    public string SiteName { get; set; }
}
