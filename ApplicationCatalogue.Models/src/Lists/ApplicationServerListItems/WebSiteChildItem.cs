using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Lists.ApplicationServerListItems;

public class WebSiteChildItem: BaseListChildItem {
    /// <summary>
    /// Null when the node type is unknown. Filled from the ApplicationOrVirtualFolder column.
    /// </summary>
    [AlternativeFieldName("ApplicationOrVirtualFolder")]
    public WebSiteChildNodeType? ApplicationOfVirtualFolder { get; set; }
    public string PathForFiles { get; set; }
}
