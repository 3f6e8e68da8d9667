/*
 * Server display model: related records appear as names, and audit fields record who created or
 * updated the server and when. LoadBalanced and VirtualServer are computed from whether
 * LoadBalancedBy and VirtualMachineSoftware are non-blank, so "   " reads false. These two and the
 * collections have no setter, so BaseCloneable's copy leaves them out.
 */
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Interfaces.Servers;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using System;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseDisplayServer : BaseCloneable, IDisplayServer
	{
		public bool CanUseDNS { get; set; }
		public string CloudProvider { get; set; }
		public string CreatedBy { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public InstanceType InstanceType { get; set; }
		public bool LoadBalanced { get => !string.IsNullOrWhiteSpace(LoadBalancedBy); }
		public string LoadBalancedBy { get; set; }
		[AllowHtml]public string Notes { get; set; }
		public string OperatingSystem { get; set; }
		public bool PrimaryServer { get; set; }
		/// <summary>
		/// Unlike LoadBalanced and VirtualServer, this is a stored flag and is not derived from
		/// ServerlessProvider.
		/// </summary>
		public bool Serverless { get; set; }
		public string ServerlessProvider { get; set; }
		public string ServerName { get; set; }
		public string UpdatedBy { get; set; }
		public DateTime? UpdatedDate { get; set; }
		public bool VirtualServer { get => !string.IsNullOrWhiteSpace(VirtualMachineSoftware); }
		public string VirtualServerHost { get; set; }
		public int? VirtualServerHostId { get; set; }
		public string VirtualMachineSoftware { get; set; }

		public IDataItems<Interfaces.IIPAddress> IPAddresses { get; } = new DataItems<Interfaces.IIPAddress>(typeof(Data.IPAddress));
		[Ignore]public IDataItems<RelatedApplication> RelatedApplications { get; } = new DataItems<RelatedApplication>();
	}
}
