using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using Data.Access.Decorators;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Third-party dependency reference record. Notes are optional for data access and may hold HTML.
/// </summary>
public class ReferenceTableThirdPartyDependency : BaseListItem, IReferenceTableThirdPartyDependency
{
    /// <summary>
    /// Gets or sets the name of the dependency.
    /// </summary>
    /// <value>The name of the dependency.</value>
    public string DependencyName { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// <value>The notes.</value>
    [OptionalValue]
    [AllowHtml]
    public string Notes { get; set; }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    /// <value>The version.</value>
    public string Version { get; set; }
}
