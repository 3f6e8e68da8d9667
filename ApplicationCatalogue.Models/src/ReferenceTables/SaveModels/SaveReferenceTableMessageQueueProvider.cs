using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving a message queue provider; it holds only the provider name.
/// </summary>
public class SaveReferenceTableMessageQueueProvider : BaseSaveReferenceTable, IReferenceTableMessageQueueProvider
{
    /// <summary>
    /// Gets or sets the name of the provider.
    /// </summary>
    /// <value>The name of the provider.</value>
    public string ProviderName { get; set; }
}
