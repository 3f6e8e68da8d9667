using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Database product reference record with the instance name and port it uses by default.
/// </summary>
public class ReferenceTableDatabaseSoftware : BaseListItem, IReferenceTableDatabaseSoftware
{
    /// <summary>
    /// Gets or sets the default name of the instance.
    /// </summary>
    /// <value>The default name of the instance.</value>
    public string DefaultInstanceName { get; set; }

    /// <summary>
    /// Gets or sets the default instance port.
    /// </summary>
    /// <value>The default instance port.</value>
    public int DefaultInstancePort { get; set; }

    /// <summary>
    /// Gets or sets the name of the product.
    /// </summary>
    /// <value>The name of the product.</value>
    public string ProductName { get; set; }
}
