using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Server role reference record, shown in lists by the role name.
/// </summary>
public sealed class ReferenceTableServerRole : BaseListItem, IReferenceTableServerRole
{
    /// <summary>
    /// Gets or sets the name of the role.
    /// </summary>
    /// <value>The name of the role.</value>
    public string RoleName { get; set; }
}
