/*
 * Defines the server binding table: a link column opening each non-blank web address in a new
 * window, the bound address and an HTTPS flag, with a footer about the asterisk and new windows.
 */
using System;
using System.Net;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.IndexPageListDefinitions;

public class TableDefinitionServerBinding : BaseTableDefinition<IDisplayServerBinding>
{
    #region Constructors
    public TableDefinitionServerBinding(IDataItems<IDisplayServerBinding> DataItems) : base(DataItems)
    {
        AddColumn("Link", S => string.IsNullOrWhiteSpace(S.WebAddress) ? "" : $"<a href=\"{WebUtility.HtmlEncode(S.WebAddress)}\" target=\"_blank\">{WebUtility.HtmlEncode(S.WebAddress)}</a>");
        // The first lambda is true only when the bound address is exactly "*" under ordinal
        // comparison; the base class decides how that condition is used.
        AddColumn("Bound Address", S => string.Compare("*", S.BoundAddress, StringComparison.Ordinal) == 0, S => S.BoundAddress);
        AddColumn("Includes HTTPS?", true, S => S.IncludesHttps.GetDisplayValueAsString());

        TableFooter = "<ul class=\"no-bullets\"><li>* Means all addresses</li><li>All links open in a new window</li></ul>";
    }
    #endregion
}
