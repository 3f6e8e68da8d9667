using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System.Web.Mvc;
using System;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// Virtualisation product reference record. CloudProvider holds the provider name for display, and
/// CloudProviderId is null when no provider is linked.
/// </summary>
public class ReferenceTableVirtualizationSoftware : BaseListItem, IReferenceTableVirtualizationSoftware
{
    /// <summary>
    /// Gets or sets the name of the provider.
    /// </summary>
    /// <value>The name of the provider.</value>
    public string CloudProvider { get; set; }

    /// <summary>
    /// Gets or sets the cloud provider identifier.
    /// </summary>
    /// <value>The cloud provider identifier.</value>
    public int? CloudProviderId { get; set; }

    /// <summary>
    /// Gets or sets the display class.
    /// </summary>
    public string DisplayClass { get; set; }
    
    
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
