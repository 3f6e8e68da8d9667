using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving a server role; it holds only the role name.
/// </summary>
public class SaveReferenceTableServerRole : BaseSaveReferenceTable, IReferenceTableServerRole
{
    /// <summary>
    /// Gets or sets the name of the role.
    /// </summary>
    /// <value>The name of the role.</value>
    public string RoleName { get; set; }
}
