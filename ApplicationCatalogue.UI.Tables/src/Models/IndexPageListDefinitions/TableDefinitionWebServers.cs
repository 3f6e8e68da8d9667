/*
 * Builds the web server table: the standard server columns, a nested list of web sites and their
 * bindings, and a WebServer button column. Each site shows an icon for its instance type and its
 * encoded name, with its bindings listed beneath as links.
 */
using System.Linq;
using System.Net;
using ApplicationCatalogue.Models.Display.WebServer;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions
{
    public class TableDefinitionWebServers : BaseServerTableDefinition<ListWebServer>
    {
        #region Constructors
        public TableDefinitionWebServers(IDataItems<ListWebServer> DataItems) : base(DataItems)
        {
            AddStandardColumns(true);
            AddColumn("Web Sites", W =>
            {
                var WebServer = "<ul class=\"no-bullets\">" ;
                WebServer += string.Join("", W.WebSites.Select(WS =>
                {
                    var Site = "<li>" ;
                    Site += "<i class=\""  + EnumHelper.GetDisplayStyle(WS.InstanceType) + " me-1\"></i>" + WebUtility.HtmlEncode(WS.SiteName);
                    Site += "<ul class=\"no-bullets\">";
                    // Bindings are sorted with a case-insensitive ordinal comparison of web
                    // addresses before rendering; each link repeats the site's instance-type icon
                    // and opens in a new window.
                    Site += string.Join("", WS.Bindings.ChainableSort((Left, Right) => string.Compare(Left.WebAddress, Right.WebAddress, System.StringComparison.OrdinalIgnoreCase)).Select(B => 
                              "<li><a href=\"" + WebUtility.HtmlEncode(B.WebAddress) + "\" target=\"_blank\"><i class=\""  + EnumHelper.GetDisplayStyle(WS.InstanceType) + " me-1\"></i>" + WebUtility.HtmlEncode(B.WebAddress) + "</a></li>"));
                    Site += "</ul>";
                    Site += "</li>";
                    return Site;
                }));
                WebServer += "</ul>";
                return WebServer;
            });
            AddEditViewDeleteColumn("WebServer", false);
        }
        #endregion
    }
}
