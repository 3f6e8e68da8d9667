/*
 * Website display model holding the server, site name, file path, instance type and notes, plus
 * bindings and related applications. Bindings and RelatedApplications are getter-only and created
 * empty, while ChildItems is settable and starts null.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using Data.Access.Interfaces.Generics;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Display;

public class DisplayWebSite: BaseCloneable, IWebSite {
    public IDataItems<IDisplayServerBinding> Bindings { get; } = new DataItems<IDisplayServerBinding>(typeof(DisplayServerBinding));
    /// <summary>
    /// ChildItems is marked Ignore and stays null until code assigns it.
    /// </summary>
    [Ignore]
    public IDataItems<IChildVirtualDirectoryOrApplication> ChildItems { get; set; }
    public InstanceType InstanceType { get; set; }
    /// <summary>
    /// AllowHtml exempts Notes from MVC request validation, so HTML content binds.
    /// </summary>
    [AllowHtml]
    public string Notes { get; set; }
    public string PathForFiles { get; set; }
    public IDataItems<RelatedApplication> RelatedApplications { get; } = new DataItems<RelatedApplication>();
    public int ServerId { get; set; }
    public string ServerName { get; set; }
    public string SiteName { get; set; }
}
