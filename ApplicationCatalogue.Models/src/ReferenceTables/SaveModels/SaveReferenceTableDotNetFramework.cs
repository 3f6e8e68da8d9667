using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving a .NET framework. It carries no display class, and the support flags are
/// only on the list record.
/// </summary>
public class SaveReferenceTableDotNetFramework : BaseSaveReferenceTable, IReferenceTableDotNetFramework
{
    /// <summary>
    /// Gets or sets the end of support.
    /// </summary>
    /// <value>The end of support.</value>
    public DateTime? EndOfSupport { get; set; }

    /// <summary>
    /// Gets or sets the dot net version.
    /// </summary>
    /// <value>
    /// The dot net version.
    /// </value>
    public string DotNetVersion { get; set; }
}
