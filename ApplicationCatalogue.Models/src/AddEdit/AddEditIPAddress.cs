/*
 * IP address edit model with a fixed-address flag, IPv4 and IPv6 text and a ServerId; unlike the
 * data IPAddress model, FixedIPAddress carries no alternative field name.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditIPAddress : BaseCloneable, IIPAddress
	{
		public bool FixedIPAddress { get; set; }
		public string IPAddressV4 { get; set; }
		public string IPAddressV6 { get; set; }
		public int ServerId { get; set; }
	}
}
