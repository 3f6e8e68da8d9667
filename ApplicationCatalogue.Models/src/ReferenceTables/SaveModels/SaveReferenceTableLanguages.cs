using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving a language. Notes may hold HTML; the name and version are plain text.
/// </summary>
public class SaveReferenceTableLanguages : BaseSaveReferenceTable, IReferenceTableLanguage
{
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// <value>The notes.</value>
    [AllowHtml]
    public string Notes { get; set; }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    /// <value>The version.</value>
    public string Version { get; set; }
}
