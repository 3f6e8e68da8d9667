using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Instance type reference record, keyed by the instance type text.
/// </summary>
public class ReferenceTableInstanceType : BaseListItem, IReferenceTableInstanceType
{
    /// <summary>
    /// Gets or sets the type of the instance.
    /// </summary>
    /// <value>The type of the instance.</value>
    public string InstanceType { get; set; }
}
