using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Data
{
	public class WebSiteBinding : BaseCloneable, IWebSiteBinding
	{
		/// <summary>
		/// True only when both address strings are null, empty or whitespace; for example, IPv4 ""
		/// with IPv6 null reads true, and any non-blank address reads false.
		/// </summary>
		public bool AnyAddress => string.IsNullOrWhiteSpace(IPAddressV4) && string.IsNullOrWhiteSpace(IPAddressV6);
		public string IPAddressV4 { get; set; }
		public string IPAddressV6 { get; set; }
		[AlternativeFieldName("IncludesHTTPS")]public bool IncludesSSL { get; set; }
		public string LinkAddress { get; set; }
		[Ignore]public string SSLCertificateName { get; set; }
		[Ignore]public int SSLPort { get; set; }
		[Ignore]public int StandardPort { get; set; }
		public string WebAddress { get; set; }
	}
}
