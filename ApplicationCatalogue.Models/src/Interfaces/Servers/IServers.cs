/*
 * Server models built on the shared IBaseServer core. IAddEditServer holds related items as
 * nullable ids for editing, IDisplayServer holds the same relations as names plus audit fields for
 * viewing, and IListServer adds the list-row flags from IListItem. IListVirtualMachineHost extends
 * the list row with hosted machines and the virtualization product.
 */
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Interfaces.Servers
{

    public interface IAddEditServer : IBaseServer, IDataItem<int>
    {
        int? CloudProviderId { get; set; }
        int? LoadBalancedById { get; set; }
        int? OperatingSystemId { get; set; }
        int? ServerlessProviderId { get; set; }
        int? VirtualizationHostId { get; set; }
        int? VirtualizationSoftwareId { get; set; }
        string VirtualMachineName { get; set; }
    }

    public interface IBaseServer : IDataItem<int>
    {
        bool CanUseDNS { get; set; }
        InstanceType InstanceType { get; set; }
        IDataItems<IIPAddress> IPAddresses { get; }
        /// <summary>
        /// LoadBalanced and VirtualServer are get-only, so callers cannot set them through this
        /// interface.
        /// </summary>
        bool LoadBalanced { get; }
        string ServerName { get; set; }
        string Notes { get; set; }
        bool PrimaryServer { get; set; }
        IDataItems<RelatedApplication> RelatedApplications { get; }
        bool Serverless { get; set; }
        bool VirtualServer { get; }
    }

    public interface IDisplayServer : IBaseServer, IDataItem<int>, ITrackedItem
    {
        string CloudProvider { get; set; }
        string LoadBalancedBy { get; set; }
        string OperatingSystem { get; set; }
        string ServerlessProvider { get; set; }
        /// <summary>
        /// Carries both the host's name and its nullable id, unlike the other relations, which
        /// appear here only as names.
        /// </summary>
        string VirtualServerHost { get; set; }
        int? VirtualServerHostId { get; set; }
        string VirtualMachineSoftware { get; set; }
    }
    public interface IListServer : IBaseServer, IDataItem<int>, IListItem
    {
        string CloudProvider { get; set; }
        string OperatingSystem { get; set; }
    }

    /// <summary>
    /// Repeats members already inherited from IListServer, except for the two added below.
    /// </summary>
    public interface IListVirtualMachineHost : IListServer, IBaseServer, IDataItem<int>, IListItem
    {
        IDataItems<IVirtualMachine> HostedMachines { get; }
        string VirtualMachineSoftware { get; set; }
    }
}
