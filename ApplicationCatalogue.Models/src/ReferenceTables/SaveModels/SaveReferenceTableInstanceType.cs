using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving an instance type; it holds only the instance type text.
/// </summary>
public class SaveReferenceTableInstanceType : BaseSaveReferenceTable, IReferenceTableInstanceType
{
    /// <summary>
    /// Gets or sets the type of the instance.
    /// </summary>
    /// <value>The type of the instance.</value>
    public string InstanceType { get; set; }
}
