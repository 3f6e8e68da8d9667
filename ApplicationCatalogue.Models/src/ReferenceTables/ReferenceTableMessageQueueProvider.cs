using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Message queue provider reference record, shown in lists by its provider name.
/// </summary>
public class ReferenceTableMessageQueueProvider : BaseListItem, IReferenceTableMessageQueueProvider
{
    /// <summary>
    /// Gets or sets the name of the provider.
    /// </summary>
    /// <value>The name of the provider.</value>
    public string ProviderName { get; set; }
}
