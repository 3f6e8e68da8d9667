/*
 * Shared contracts for the catalogue's main items, mostly keyed by an int id through
 * IDataItem<int>. Servers expose child collections that form trees: database server to instances
 * to databases, virtual machine host to machines to IP addresses, and web server to sites to
 * bindings and child nodes. Collection properties are mostly get-only IDataItems, while the
 * tree-building child properties are settable. ITrackedItem layers audit fields on the
 * IRequireSession marker.
 */
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using ApplicationCatalogue.Models.Display;
using System;
using System.ComponentModel.DataAnnotations;
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Models;
using ApplicationCatalogue.Models.Interfaces.Servers;

namespace ApplicationCatalogue.Models.Interfaces
{
    public interface IApplication : IDataItem<int>
    {
        bool Active { get; set; }
        string ApplicationName { get; set; }
        bool CustomerFacing { get; set; }
        string Description { get; set; }
        string Notes { get; set; }
        string SourceControl { get; set; }
        DateTime? SupportEndDate { get; set; }
    }

    /// <summary>
    /// Has the same two string members as IBaseSolution but does not extend it, so the two types
    /// are not interchangeable.
    /// </summary>
    public interface IApplicationSolution
    {
        IDataItems<IApplication> Applications { get; }
        string SolutionName { get; set; }
        string SourceControl { get; set; }
    }

    public interface IBaseSolution
    {
        string SourceControl { get; set; }
        string SolutionName { get; set; }
    }

    public interface ICheckSession
    {
        bool SessionValid(string SessionId);
    }

    /// <summary>
    /// Recursive: each node holds further nodes of its own type, so applications and virtual
    /// directories nest to any depth under a web site.
    /// </summary>
    public interface IChildVirtualDirectoryOrApplication : IDataItem<int>
    {
        DataItems<IChildVirtualDirectoryOrApplication> ChildNodes { get; set; }
        WebSiteChildNodeType NodeType { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        string PhysicalPath { get; set; }
    }

    public interface IDatabase : IDataItem<int>
    {
        bool DatabaseExists { get; set; }
        string DatabaseName { get; set; }
        InstanceType InstanceType { get; set; }
        bool IsReplicated { get; set; }
        string Notes { get; set; }
    }

    public interface IDatabaseInstance : IDataItem<int>
    {
        string InstanceName { get; set; }
        IDataItems<IDatabase> Databases { get; }
        string Version { get; set; }
    }

    /// <summary>
    /// Re-listing IDataItem&lt;int&gt; adds nothing, since IBaseServer already extends it; the same
    /// holds for the other server interfaces here.
    /// </summary>
    public interface IDatabaseServer : IBaseServer, IDataItem<int>
    {
        IDataItems<IDatabaseInstance> Instances { get; }
    }

    /// <summary>
    /// WebSiteId ties a binding back to its site. IncludesHttps is the display counterpart of
    /// IWebSiteBinding.IncludesSSL.
    /// </summary>
    public interface IDisplayServerBinding : IDataItem<int>
    {
        string BoundAddress { get; set; }
        bool IncludesHttps { get; set; }
        string WebAddress { get; set; }
        int WebSiteId { get; set; }
    }

    public interface IIPAddress : IDataItem<int>
    {
        bool FixedIPAddress { get; set; }
        string IPAddressV4 { get; set; }
        string IPAddressV6 { get; set; }
    }

    /// <summary>
    /// Another recursive tree. Its InstanceType is nullable, so a node may carry none.
    /// </summary>
    public interface IListChildItem : IDataItem<int>
    {
        string Icon { get; set; }
        InstanceType? InstanceType { get; set; }
        string Name { get; set; }
        IDataItems<IListChildItem> ChildItems { get; set; }
    }

    public interface ILogUserIn
    {
        bool LockedOut { get; set; }
        string Password { get; set; }
    }

    /// <summary>
    /// Besides the contact details, it holds two counts alongside the PrimaryContact flag.
    /// </summary>
    public interface IProductSpecialist : IDataItem<int>
    {
        string ContactName { get; set; }
        string EmailAddress { get; set; }
        bool ExternalContractor { get; set; }
        bool LeftCompany { get; set; }
        bool PrimaryContact { get; set; }
        int PrimaryContactCount { get; set; }
        int SecondaryContactCount { get; set; }
        bool User { get; set; }
    }

    public interface ISolution : IBaseSolution
    {
        string Notes { get; set; }
    }

    /// <summary>
    /// Marks an item whose changes are sent with the user's session
    /// </summary>
    public interface IRequireSession
    {
    }

    /// <summary>
    /// CreatedDateTime is non-nullable while UpdatedDate is nullable, so only the update time may
    /// be left unset.
    /// </summary>
    public interface ITrackedItem : IRequireSession
    {
        string CreatedBy { get; set; }
        DateTime CreatedDateTime { get; set; }
        string UpdatedBy { get; set; }
        DateTime? UpdatedDate { get; set; }
    }

    public interface IUser
    {
        string ContactName { get; set; }
        [EmailAddress()]
        string EmailAddress { get; set; }
        bool ExternalContractor { get; set; }
        bool LeftCompany { get; set; }
        DateTime? LastLogin { get; set; }
        bool LockedOut { get; set; }
        string Username { get; set; }
        UserRights UserRights { get; set; }
    }

    /// <summary>
    /// The id is a Guid here, but ICheckSession.SessionValid takes a string, so callers must pass
    /// it as text.
    /// </summary>
    public interface IUserSession
    {
        Guid SessionId { get; set; }
    }

    public interface IVirtualMachine : IDataItem<int>
    {
        IDataItems<IIPAddress> AssociatedIPAddresses { get; }
        string MachineName { get; set; }
    }

    public interface IVirtualMachineHost : IBaseServer, IDataItem<int>
    {
        IDataItems<IVirtualMachine> HostedMachines { get; }
        string VirtualMachineSoftware { get; set; }
    }

    public interface IWebServer : IBaseServer, IDataItem<int>
    {
        IDataItems<IWebSite> WebSites { get; }
    }

    /// <summary>
    /// ChildItems holds the top level of the node tree built from
    /// IChildVirtualDirectoryOrApplication.
    /// </summary>
    public interface IWebSite : IDataItem<int>
    {
        IDataItems<IDisplayServerBinding> Bindings { get; }
        InstanceType InstanceType { get; set; }
        string Notes { get; set; }
        string PathForFiles { get; set; }
        int ServerId { get; set; }
        string ServerName { get; set; }
        string SiteName { get; set; }
        IDataItems<IChildVirtualDirectoryOrApplication> ChildItems { get; set; }
    }

    /// <summary>
    /// AnyAddress is get-only, so implementers compute it rather than callers setting it. Separate
    /// StandardPort and SSLPort values let one binding describe both plain and SSL traffic.
    /// </summary>
    public interface IWebSiteBinding : IDataItem<int>
    {
        bool AnyAddress { get; }
        string IPAddressV4 { get; set; }
        string IPAddressV6 { get; set; }
        bool IncludesSSL { get; set; }
        string LinkAddress { get; set; }
        string SSLCertificateName { get; set; }
        int SSLPort { get; set; }
        int StandardPort { get; set; }
        string WebAddress { get; set; }
    }
}
