/*
 * Emits raw HTML for Razor views: script and stylesheet tags from lists placed in ViewBag, and
 * select elements built from enum members or arbitrary items. Every select path funnels through
 * CreateSelect, which takes SelectOption entries; enum options come from EnumHelper already sorted
 * by caption. Results go out through Raw or HtmlString so the view writes them without further
 * encoding.
 */
using MVC.Utilities.Attributes;
using MVC.Utilities.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace MVC.Utilities.Helpers
{
    public static class HtmlHelperHelper
    {
        public static IHtmlString AddAdditionalScriptsToHeader(this HtmlHelper Helper)
        {
            // ViewBag is dynamic, so an AdditionalScripts entry of another type fails at runtime
            // on this assignment, while a missing entry is null and renders nothing.
            List<string>? Value = Helper.ViewBag.AdditionalScripts;
            if (Value != null)
            {
                return Helper.Raw(string.Join("", Value.Select(S => $"<script type=\"text/javascript\" src=\"{S}\"></script>")));
            } else
            {
                return new HtmlString("");
            }
        }

        public static IHtmlString AddAdditionalStylesToHeader(this HtmlHelper Helper)
        {
            List<string>? Value = Helper.ViewBag.AdditionalStyles;
            if (Value != null)
            {
                return Helper.Raw(string.Join("", Value.Select(S => $"<link rel=\"stylesheet\" href=\"{S}\" />")));
            }
            else
            {
                return new HtmlString("");
            }
        }

        private static string CreateSelect(string Name, bool Required, bool AllowClear, bool MultiSelect, string PlaceHolder,string Styles, IEnumerable<SelectOption> Options)
        {
            StringBuilder Content = new StringBuilder();
            // The element id is the name prefixed with ddl, so Name Status gives id ddlStatus,
            // which scripts must use to find it.
            Content.Append($"<select  id=\"ddl{HttpUtility.HtmlAttributeEncode(Name)}\" name=\"{HttpUtility.HtmlAttributeEncode(Name)}\"");
            if (string.IsNullOrWhiteSpace(Styles) == false)
                Content.Append($" class=\"{HttpUtility.HtmlAttributeEncode(Styles)}\"");
            if (Required == true)
            {
                Content.Append(" required");
            }
            if (AllowClear == true)
            {
                Content.Append(" data-allow-clear=\"true\"");
            }
            if (MultiSelect == true)
            {
                Content.Append(" multiple");
                // The placeholder is only written for multi-selects; a single select ignores
                // PlaceHolder.
                if (string.IsNullOrWhiteSpace(PlaceHolder) == false)
                {
                    Content.Append($" data-placeholder=\"{HttpUtility.HtmlAttributeEncode(PlaceHolder)}\"");
                }
            }
            Content.AppendLine(">");
            // Captions are HTML-encoded, values are plain integers, and every option flagged
            // Default is marked selected.
            Content.AppendLine(string.Join("", Options.Select(O => $"<option value=\"{O.Value}\"{(O.Default ? " selected" : "")}>{HttpUtility.HtmlEncode(O.Caption)}</option>")));
            Content.AppendLine("</select>");
            return Content.ToString();
        }

        public static IHtmlString SelectFromEnumeration<T>(this HtmlHelper Helper, string Name, bool Required, bool AllowClear, bool MultiSelect, string PlaceHolder, string Styles, params T[] DefaultValue) where T : Enum
        {
            // The options are materialised so that setting Default below changes the same objects
            // passed to CreateSelect; matching is by integer value, and defaults with no matching
            // option are ignored.
            List<SelectOption> Options = EnumHelper.GetEnumerationDefinitions<T>().ToList();
            foreach(var value in DefaultValue)
            {
                var found = Options.FirstOrDefault(O => O.Value == Convert.ToInt32(value));
                if( found != null )
                    found.Default = true;
            }
            string Content = CreateSelect(Name, Required, AllowClear, MultiSelect, PlaceHolder, Styles, Options); 
            return Helper.Raw(Content);
        }
        public static IHtmlString SelectFromEnumeration<T>(this HtmlHelper Helper, string Name, bool Required, bool AllowClear,bool MultiSelect, string PlaceHolder, string Styles) where T : Enum
        {
            string Content = CreateSelect(Name, Required, AllowClear, MultiSelect, PlaceHolder, Styles, EnumHelper.GetEnumerationDefinitions<T>());
            return Helper.Raw(Content);
        }

        public static IHtmlString SelectFromList<T>(this HtmlHelper Helper, string Name, bool Required, bool AllowClear, bool MultiSelect, string PlaceHolder, string Styles, IEnumerable<T> Values, Func<T,SelectOption> GetSelectOption)
        {
            // The projection is lazy and runs once inside CreateSelect, so GetSelectOption is
            // called per item in the order of Values, with no sorting.
            string Content = CreateSelect(Name, Required, AllowClear, MultiSelect, PlaceHolder, Styles, Values.Select(GetSelectOption));
            return Helper.Raw(Content);
        }
    }
}
