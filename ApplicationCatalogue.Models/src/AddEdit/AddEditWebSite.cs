/*
 * Web site add/edit model holding bindings, child items, environment, an optional load balancer
 * id, notes, file path and server. LoadBalanced is computed from LoadBalancerId rather than
 * stored.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditWebSite : BaseCloneable
	{
		[Ignore]public IDataItems<IChildVirtualDirectoryOrApplication> ChildItems { get; set; }
		public IDataItems<IDisplayServerBinding> Bindings { get; } = new DataItems<IDisplayServerBinding>(typeof(DisplayServerBinding));
		public InstanceType InstanceType { get; set; }
		/// <summary>
		/// Reads true only when LoadBalancerId is above zero, so null or 0 reads false. Setting
		/// false clears the id to null; setting true changes nothing, so the id has to be set on
		/// its own.
		/// </summary>
		[Ignore]public bool LoadBalanced
		{
			get => LoadBalancerId > 0;
			set { if (value == false) LoadBalancerId = null; }
		}
		public int? LoadBalancerId { get; set; }
		[System.Web.Mvc.AllowHtml]public string Notes { get; set; }
		public string PathForFiles { get; set; }
		public int ServerId { get; set; }
		public string ServerName { get; set; }
		public string SiteName { get; set; }
	}
}
