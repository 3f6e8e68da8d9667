/*
 * Node in a website's tree of applications and virtual folders, with a name, node type, physical
 * path, notes and nested child nodes.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Models;
using Data.Access.Interfaces.Generics;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Display.WebServer;

public class ChildVirtualDirectoryOrApplication: BaseListItem, IChildVirtualDirectoryOrApplication {
    /// <summary>
    /// Child nodes share this interface type, which allows any depth of nesting; the list is null
    /// until assigned and is marked Ignore.
    /// </summary>
    [Ignore]
    public DataItems<IChildVirtualDirectoryOrApplication> ChildNodes { get; set; }

    [AlternativeFieldName("ApplicationOrVirtualFolder")]
    public WebSiteChildNodeType NodeType { get; set; }

    [AlternativeFieldName("SiteName")]
    public string Name { get; set; }

    [AllowHtml]
    public string Notes { get; set; }
    public string PhysicalPath { get; set; }
}
