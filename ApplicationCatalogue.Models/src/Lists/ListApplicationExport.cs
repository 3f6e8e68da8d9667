using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.Lists;

/// <summary>
/// Export row; only the application name is written.
/// </summary>
public class ListApplicationExport : BaseCloneable
{
    /// <summary>
    /// Gets or sets the name of the application.
    /// </summary>
    /// <value>The name of the application.</value>
    public string ApplicationName { get; set; }
}
