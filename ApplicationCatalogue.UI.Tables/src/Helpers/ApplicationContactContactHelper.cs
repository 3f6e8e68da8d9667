/*
 * Extension methods render a contact's boolean flags as Font Awesome icon HTML for use in table
 * cells.
 */
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Helpers
{
    public static class ApplicationContactContactHelper
    {
        public static string GetIsUserIcon(this IApplicationContact Contact) => Contact.User ? "<i class=\"fa-solid fa-user\"></i>" : "";

        /// <summary>
        /// Returning an empty string when the flag is false leaves the cell blank.
        /// </summary>
        public static string GetLeftIcon(this IApplicationContact Contact) => Contact.LeftCompany ? "<i class=\"fa-solid fa-person-walking-dashed-line-arrow-right text-danger\"></i>" : "";
    }
}
