/*
 * Server list row implementing IListServer, with a name, instance type, operating system, cloud
 * provider and notes. It also has flags for DNS use, load balancing, primary, serverless and
 * virtual servers. IPAddresses is getter-only, created empty and given typeof(IPAddress).
 * ListDatabaseServer and ListWebServer extend it with role-specific collections.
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

public class ListServer: BaseListItem, IListServer {
    public IDataItems<IIPAddress> IPAddresses { get; } = new DataItems<IIPAddress>(typeof(IPAddress));

    public bool CanUseDNS { get; set; }
    public InstanceType InstanceType { get; set; }
    public bool LoadBalanced { get; set; }
    public string ServerName { get; set; }
    public string Notes { get; set; }

    [AlternativeFieldName("IsPrimaryServer")]
    public bool PrimaryServer { get; set; }

    /// <summary>
    /// Unlike IPAddresses, this is settable and null until assigned, and it is marked Ignore.
    /// </summary>
    [Ignore]
    public IDataItems<RelatedApplication> RelatedApplications { get; set; }

    public bool Serverless { get; set; }
    public bool VirtualServer { get; set; }
    public string CloudProvider { get; set; }
    public string OperatingSystem { get; set; }
}
