using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving an application group; the description may hold HTML from the form.
/// </summary>
public class SaveReferenceTableApplicationGroup : BaseSaveReferenceTable, IReferenceTableApplicationGroup
{
    /// <summary>
    /// Gets or sets the group description.
    /// </summary>
    /// <value>The group description.</value>
    [AllowHtml]
    public string GroupDescription { get; set; }

    /// <summary>
    /// Gets or sets the name of the group.
    /// </summary>
    /// <value>The name of the group.</value>
    public string GroupName { get; set; }
}
