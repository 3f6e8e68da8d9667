/*
 * Holds shared constants for CSS classes, data attribute names and target ids, plus a helper that
 * turns a repository URL into cell HTML. The helper encodes the URL and adds a warning icon for
 * plain http. For values ending in git on a secure connection, it also adds a copy icon that
 * carries a git clone command.
 */
using System.Net;
using System.Text.RegularExpressions;

using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.ReferenceTables;


using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Utilities
{
    public class UITablesGlobalUtilities
    {
        public const string ClassNoDatatable = "no-datatable";
        public const string DataItemToggle = "bs-toggle";
        public const string DataItemTarget = "bs-target";
        public const string DataItemValueToEdit = "item-to-edit";
        public const string DataItemToggleValueModal = "modal";
        public const string DataItemTargetValueAssociatedApplications = "mdlAddEditApplicationAssociation";
        public const string DataItemTargetValueIPAddressAddEdit = "mdlAddEditIPAddress";
        public const string DataItemTargetValueBindingsAddEdit = "mdlAddEditBindings";
        //------------------------------------------------

        public static string GetGitCloneString(string Value, bool IsConnectionIsSecure)
        {
            // Url keeps the raw input for the clone command, because Value is overwritten with
            // markup below; a null Value makes Regex.IsMatch throw.
            var Url = Value;
            var InsecureWarning = "";
            if (Regex.IsMatch(Value, "^http:", RegexOptions.IgnoreCase))
            {
                InsecureWarning = "<i class=\"fa-regular fa-triangle-exclamation text-danger me-1\"></i>";
            }

            Value = InsecureWarning + WebUtility.HtmlEncode(Value);

            // This test runs on the encoded text and is case-sensitive, so a value ending in GIT
            // returns with no copy icon.
            if (!Regex.IsMatch(Value, "git$"))
                return Value;

            if (!IsConnectionIsSecure)
                return Value;

            var CopyValue = "git clone " + Url;
            var CopyCaption = "Copy the " + (Regex.IsMatch(Value, "^https", RegexOptions.IgnoreCase) ? "https" : "http") + " git clone";
            return "<i class=\"fa-regular fa-copy me-1 copy-item\" data-toggle=\"tooltip\" data-copy-value=\"" + WebUtility.HtmlEncode(CopyValue) + "\" title=\"" + CopyCaption + "\"></i>" + Value;
        }
    }
}
