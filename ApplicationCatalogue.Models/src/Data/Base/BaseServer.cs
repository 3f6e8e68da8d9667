/*
 * Server data model whose flags are plain settable booleans, not derived from ids as in the
 * add/edit model. IPAddresses is created once and is get-only. RelatedApplications is settable and
 * stays null until assigned.
 */
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Interfaces.Servers;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseServer : BaseItemWithNotes, IBaseServer
	{
		public bool CanUseDNS { get; set; }
		public InstanceType InstanceType { get; set; }
		public bool LoadBalanced { get; set; }
		public bool PrimaryServer { get; set; }
		[Ignore]public IDataItems<RelatedApplication> RelatedApplications { get; set; }
		public bool Serverless { get; set; }
		public string ServerName { get; set; }
		public bool VirtualServer { get; set; }

		public IDataItems<IIPAddress> IPAddresses { get; } = new DataItems<IIPAddress>(typeof(Data.IPAddress));
	}
}
