/*
 * Virtualization host model shaped like a server: DNS flag, environment, IP addresses, hosted
 * machines, related applications, notes and software name. LoadBalanced and VirtualServer are
 * get-only and fixed at false, so a host never reads as load balanced or virtual. BaseCloneable's
 * copy skips these two along with the three collections.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Data
{
	public class VirtualMachineHost : BaseCloneable, IVirtualMachineHost
	{
		public bool CanUseDNS { get; set; }
		public InstanceType InstanceType { get; set; }
		public IDataItems<IVirtualMachine> HostedMachines { get; } = new DataItems<IVirtualMachine>(typeof(VirtualMachine));
		public IDataItems<IIPAddress> IPAddresses { get; } = new DataItems<IIPAddress>(typeof(IPAddress));
		public bool LoadBalanced { get; } = false;
		[AllowHtml]public string Notes { get; set; }
		[Ignore]public bool PrimaryServer { get; set; }
		public IDataItems<ApplicationCatalogue.Models.Display.RelatedApplication> RelatedApplications { get; } = new DataItems<Display.RelatedApplication>();
		[Ignore]public bool Serverless { get; set; }
		public string ServerName { get; set; }
		public bool VirtualServer { get; } = false;
		public string VirtualMachineSoftware { get; set; }
	}
}
