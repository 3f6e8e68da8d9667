using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

/// <summary>
/// A server linked to an application, with the role it plays for that application.
/// </summary>
public class ListApplicationServer : ListServer
{
    /// <summary>
    /// Gets or sets the child items.
    /// </summary>
    /// <value>The child items.</value>
    [Ignore]
    public IDataItems<IListChildItem> ChildItems { get; set; }

    /// <summary>
    /// Role of the server within the linked application.
    /// </summary>
    public ServerRole Role { get; set; }
}
