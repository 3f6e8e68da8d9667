using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving an operating system; it holds only the name.
/// </summary>
public class SaveReferenceTableOperatingSystem : BaseSaveReferenceTable, IReferenceTableOperatingSystem
{
    /// <summary>
    /// Gets or sets the operating system.
    /// </summary>
    /// <value>The operating system.</value>
    public string OperatingSystem { get; set; }
}
