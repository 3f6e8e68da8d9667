using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving a cloud provider; it holds only the provider name.
/// </summary>
public class SaveReferenceTableCloudProvider : BaseSaveReferenceTable, IReferenceTableCloudProvider
{
    /// <summary>
    /// Gets or sets the name of the provider.
    /// </summary>
    /// <value>The name of the provider.</value>
    public string ProviderName { get; set; }
}
