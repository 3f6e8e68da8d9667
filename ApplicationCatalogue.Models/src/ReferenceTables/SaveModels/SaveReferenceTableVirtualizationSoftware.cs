using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels;

/// <summary>
/// Form model for saving virtualisation software. It stores the provider by id only; the provider
/// name is on the list record.
/// </summary>
public class SaveReferenceTableVirtualizationSoftware : BaseSaveReferenceTable, IReferenceTableVirtualizationSoftware
{
    /// <summary>
    /// Gets or sets the cloud provider identifier.
    /// </summary>
    /// <value>The cloud provider identifier.</value>
    public int? CloudProviderId { get; set; }

    /// <summary>
    /// Gets or sets the license expiry.
    /// </summary>
    /// <value>The license expiry.</value>
    public DateTime? LicenseExpiry { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// <value>The notes.</value>
    [AllowHtml]
    public string Notes { get; set; }

    /// <summary>
    /// Gets or sets the name of the product.
    /// </summary>
    /// <value>The name of the product.</value>
    public string ProductName { get; set; }
}
