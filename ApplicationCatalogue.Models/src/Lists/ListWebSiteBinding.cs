/*
 * List row for a website binding, with IPv4 and IPv6 addresses, ports, SSL settings, and link and
 * web addresses.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Lists;

public class ListWebSiteBinding: BaseListItem, IWebSiteBinding {
    /// <summary>
    /// True when neither address is set: an empty V4 with a null V6 gives true, while any non-blank
    /// V4 gives false.
    /// </summary>
    public bool AnyAddress => string.IsNullOrWhiteSpace(IPAddressV4) && string.IsNullOrWhiteSpace(IPAddressV6);
    public string IPAddressV4 { get; set; }
    public string IPAddressV6 { get; set; }
    public bool IncludesSSL { get; set; }

    public string LinkAddress { get; set; }
    public string SSLCertificateName { get; set; }
    public int SSLPort { get; set; }
    public int StandardPort { get; set; }
    public string WebAddress { get; set; }
}
