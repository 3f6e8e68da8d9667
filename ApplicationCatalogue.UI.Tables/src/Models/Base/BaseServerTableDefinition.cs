/*
 * Base class for server table definitions. It sets a fixed-IP footer when constructed and offers a
 * standard column set. In the IP column, DisplayIPAddresses wraps each address of a server in a
 * list item and DisplayIPAddress formats each entry. Subclasses choose whether the cloud-hosted
 * column is included.
 */
using System.Collections.Generic;
using System.Linq;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Interfaces.Servers;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.Base
{
    public abstract class BaseServerTableDefinition<T> : BaseTableDefinition<T> where T : IListServer
    {
        protected BaseServerTableDefinition(IDataItems<T> DataItems) : base(DataItems)
        {
            this.TableFooter = FixedIPAddressFooter;
        }
        protected void AddStandardColumns(bool IncludeCloudHosted = true)
        {
            // Server names are HTML-encoded because column values are emitted as markup, as the
            // list built for the IP column shows.
            this.AddColumn("Server Name", I => System.Net.WebUtility.HtmlEncode(I.ServerName));
            // The second argument centres rows whose servers have both an IPv4 and an IPv6 address.
            this.AddColumn("IP Addresses", I => I.IPAddresses.Any(A => !string.IsNullOrWhiteSpace(A.IPAddressV4)) && I.IPAddresses.Any(A => !string.IsNullOrWhiteSpace(A.IPAddressV6)), I => this.DisplayIPAddresses(I.IPAddresses));
            this.AddInstanceTypeColumn();
            // A server counts as cloud hosted when its CloudProvider is not blank.
            if (IncludeCloudHosted) this.AddColumn("Cloud Hosted?", I => BooleanHelper.GetDisplayValueAsString(!string.IsNullOrWhiteSpace(I.CloudProvider)));
            this.AddColumn("Operating System", I => I.OperatingSystem);
            this.AddColumn(UsageCountTitle, I => I.UsageCount.ToString());
        }
        /// <summary>
        /// A fixed IPv4 address gets a trailing asterisk, and any IPv6 address follows in brackets,
        /// giving "v4* (v6)". With no IPv4 address, the IPv6 value stands alone, which may itself
        /// be empty. The fixed marker is only ever added to IPv4 addresses.
        /// </summary>
        private string DisplayIPAddress(IIPAddress IPAddress)
        {
            string Address = "";
            if (!string.IsNullOrEmpty(IPAddress.IPAddressV4))
            {
                Address = IPAddress.IPAddressV4;
                if (IPAddress.FixedIPAddress) Address += "*";
            }
            if (!string.IsNullOrWhiteSpace(Address))
            {
                if (!string.IsNullOrWhiteSpace(IPAddress.IPAddressV6)) Address += $" ({IPAddress.IPAddressV6})";
            }
            else
            {
                Address = IPAddress.IPAddressV6;
            }
            return Address;
        }
        /// <summary>
        /// An empty sequence yields an empty list element, "&lt;ul&gt;&lt;/ul&gt;".
        /// </summary>
        private string DisplayIPAddresses(IEnumerable<IIPAddress> IPAddresses)
        {
            return "<ul>" + string.Join("", from I in IPAddresses select $"<li>{DisplayIPAddress(I)}</li>") + "</ul>";
        }
    }
}
