using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Cloud provider reference record, listed in dropdowns by provider name.
/// </summary>
public sealed class ReferenceTableCloudProvider : BaseListItem, IReferenceTableCloudProvider
{
    /// <summary>
    /// Gets or sets the name of the provider.
    /// </summary>
    /// <value>The name of the provider.</value>
    public string ProviderName { get; set; }
}
