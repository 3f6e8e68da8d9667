/*
 * List row for a virtual machine host implementing IListVirtualMachineHost, with server-like
 * fields, hosted machines, related applications and IP addresses. Its three collections are
 * getter-only and created empty. Several server fields are marked Ignore.
 */
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Interfaces.Servers;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

public class ListVirtualMachineHost: BaseListItem, IListVirtualMachineHost {
    public IDataItems<IVirtualMachine> HostedMachines { get; } = new DataItems<IVirtualMachine>(typeof(VirtualMachine));

    public bool CanUseDNS { get; set; }

    [Ignore]
    public string CloudProvider { get; set; }

    /// <summary>
    /// Always false: a host reports itself as neither load balanced nor, below, a virtual server.
    /// </summary>
    [Ignore]
    public bool LoadBalanced => false;

    public InstanceType InstanceType { get; set; }
    public string ServerName { get; set; }
    public string Notes { get; set; }

    [Ignore]
    public bool PrimaryServer { get; set; }

    public string OperatingSystem { get; set; }

    [Ignore]
    public bool Serverless { get; set; }

    /// <summary>
    /// Carries the alternative field name ProductName.
    /// </summary>
    [AlternativeFieldName("ProductName")]
    public string VirtualMachineSoftware { get; set; }

    [Ignore]
    public bool VirtualServer => false;

    public IDataItems<RelatedApplication> RelatedApplications { get; } = new DataItems<RelatedApplication>();

    /// <summary>
    /// Given typeof(ListIPAddress), whereas ListServer gives its IPAddresses typeof(IPAddress).
    /// </summary>
    public IDataItems<IIPAddress> IPAddresses { get; } = new DataItems<IIPAddress>(typeof(ListIPAddress));
}
