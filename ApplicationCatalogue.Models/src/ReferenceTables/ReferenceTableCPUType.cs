using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// CPU architecture reference record, used by the CPU type dropdown.
/// </summary>
public sealed class ReferenceTableCPUType : BaseListItem, IReferenceTableCPUType
{
    /// <summary>
    /// Gets or sets the CPU architecture.
    /// </summary>
    /// <value>The CPU architecture.</value>
    public string CPUArchitecture { get; set; }
}
