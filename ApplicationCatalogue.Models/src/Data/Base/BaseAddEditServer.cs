/*
 * Shared add/edit model for the database, virtual and web server edit models, holding related
 * choices as nullable ids. The flags LoadBalanced, Serverless and VirtualServer are not stored:
 * each reads true when its id is positive and clears that id when set false. The IP address and
 * related application collections are get-only, so BaseCloneable's copy skips them. As a result, a
 * clone gets new collections rather than the source's items.
 */
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using ApplicationCatalogue.Models.Data.Base;
using Data.Access.Models;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Interfaces.Servers;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseAddEditServer : BaseCloneable, IAddEditServer
	{
		public bool CanUseDNS { get; set; }
		public int? CloudProviderId { get; set; }
		[AlternativeFieldName("InstanceTypeId")]
		public InstanceType InstanceType { get; set; }
		/// <summary>
		/// Example: LoadBalancedById 3 reads true, while null or 0 reads false. Assigning true
		/// leaves the id as it was.
		/// </summary>
		[Ignore]public bool LoadBalanced
		{
			get => LoadBalancedById > 0;
			set { if (value == false) LoadBalancedById = null; }
		}
		public int? LoadBalancedById { get; set; }
		[System.Web.Mvc.AllowHtml]public string Notes { get; set; }
		public int? OperatingSystemId { get; set; }
		public bool PrimaryServer { get; set; }
		/// <summary>
		/// Same rule with ServerlessProviderId: a positive id reads true, and setting false sets it
		/// to null.
		/// </summary>
		[Ignore]public bool Serverless
		{
			get => ServerlessProviderId > 0;
			set { if (value == false) ServerlessProviderId = null; }
		}
		public string ServerName { get; set; }
		public int? ServerlessProviderId { get; set; }
		/// <summary>
		/// Setting false clears both the software and the host id. The getter checks only
		/// VirtualizationSoftwareId, so a host id on its own still reads false.
		/// </summary>
		[Ignore]public bool VirtualServer
		{
			get => VirtualizationSoftwareId > 0;
			set { if (value == false) { VirtualizationSoftwareId = null; VirtualizationHostId = null; } }
		}
		public int? VirtualizationHostId { get; set; }
		public int? VirtualizationSoftwareId { get; set; }
		[AlternativeFieldName("VirtualServerName")]public string VirtualMachineName { get; set; }

		public IDataItems<Interfaces.IIPAddress> IPAddresses { get; } = new DataItems<Interfaces.IIPAddress>(typeof(Data.IPAddress));
		public IDataItems<RelatedApplication> RelatedApplications { get; } = new DataItems<RelatedApplication>();
	}
}
