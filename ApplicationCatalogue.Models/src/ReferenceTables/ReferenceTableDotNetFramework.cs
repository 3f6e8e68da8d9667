using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System;

namespace ApplicationCatalogue.Models.ReferenceTables;

/// <summary>
/// .NET framework reference record, with support state worked out from its end-of-support date.
/// </summary>
public sealed class ReferenceTableDotNetFramework : BaseListItem, IReferenceTableDotNetFramework
{
    /// <summary>
    /// Months before end of support at which a version counts as expiring.
    /// </summary>
    private const int ExpiryWarningMonths = 12;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReferenceTableDotNetFramework"/> class.
    /// </summary>
    public ReferenceTableDotNetFramework()
        : base()
    {
        // Framework records are marked as not deletable whenever they are built.
        this.CanDelete = false;
    }

    /// <summary>
    /// Gets or sets the display class.
    /// </summary>
    /// <value>The display class.</value>
    public string DisplayClass { get; set; }

    /// <summary>
    /// Gets or sets the dot net version.
    /// </summary>
    /// <value>
    /// The dot net version.
    /// </value>
    public string DotNetVersion { get; set; }

    /// <summary>
    /// Gets or sets the end of support.
    /// </summary>
    /// <value>The end of support.</value>
    public DateTime? EndOfSupport { get; set; }

    /// <summary>
    /// False when no end date is set. Compared with the local clock.
    /// </summary>
    public bool SupportExpired
    {
        get => this.EndOfSupport.HasValue && this.EndOfSupport <= DateTime.Now;
    }

    /// <summary>
    /// Also true once support has expired. Example: with an end of support eleven months ahead, 11
    /// minus 12 months is already past, so it is expiring.
    /// </summary>
    public bool SupportExpiring
    {
        get => this.EndOfSupport.HasValue && this.EndOfSupport.Value.AddMonths(-ExpiryWarningMonths) <= DateTime.Now;
    }
}
