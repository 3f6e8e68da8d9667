/*
 * IP address data model; the FixedIPAddress flag is tagged with the alternative field name
 * FixedIP, while the two address strings keep their own names.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Data
{
	public class IPAddress : BaseCloneable, IIPAddress
	{
		[AlternativeFieldName("FixedIP")]public bool FixedIPAddress { get; set; }
		public string IPAddressV4 { get; set; }
		public string IPAddressV6 { get; set; }
	}
}
