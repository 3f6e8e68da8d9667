using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Operating system reference record, shown in the operating system dropdown.
/// </summary>
public sealed class ReferenceTableOperatingSystem : BaseListItem, IReferenceTableOperatingSystem
{
    /// <summary>
    /// Gets or sets the operating system.
    /// </summary>
    /// <value>The operating system.</value>
    public string OperatingSystem { get; set; }
}
