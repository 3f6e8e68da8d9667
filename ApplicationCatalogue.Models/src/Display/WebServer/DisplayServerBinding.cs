/*
 * Website binding for display: the bound address, whether HTTPS is included, the web address and
 * the id of its website. WebAddress carries the alternative field name LinkAddress.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Display.WebServer;

public class DisplayServerBinding: BaseCloneable, IDisplayServerBinding {
    public string BoundAddress { get; set; }
    public bool IncludesHttps { get; set; }
    [AlternativeFieldName("LinkAddress")]
    public string WebAddress { get; set; }
    public int WebSiteId { get; set; }
}
