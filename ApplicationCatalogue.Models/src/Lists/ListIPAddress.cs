/*
 * List row for an IP address with IPv4 and IPv6 strings and a fixed-address flag, whose
 * alternative field name is FixedIP.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Lists;

public class ListIPAddress: BaseListItem, IIPAddress {
    [AlternativeFieldName("FixedIP")]
    public bool FixedIPAddress { get; set; }
    public string IPAddressV4 { get; set; }
    public string IPAddressV6 { get; set; }
}
