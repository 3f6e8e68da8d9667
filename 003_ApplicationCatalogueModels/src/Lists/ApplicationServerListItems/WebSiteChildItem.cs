using ApplicationCatalogue.Models.Enumerations;

namespace ApplicationCatalogue.Models.Lists.ApplicationServerListItems;

public class WebSiteChildItem: BaseListChildItem {
    /// <summary>
    /// Null when the node type is unknown.
    /// </summary>
    public WebSiteChildNodeType? ApplicationOfVirtualFolder { get; set; }
    public string PathForFiles { get; set; }
}
