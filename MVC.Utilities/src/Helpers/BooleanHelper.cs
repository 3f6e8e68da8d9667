/*
 * Renders a bool as HTML, either as a checkbox input that posts the string true when ticked or as
 * a read-only icon whose class switches between an empty and a checked square; the first
 * GetAsCheckBox overload just forwards with no data attributes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MVC.Utilities.Helpers
{
    public static class BooleanHelper
    {

        public static IHtmlString GetAsCheckBox(this bool Value, string Id, string Name, bool AddPadding = false)
        {
            return Value.GetAsCheckBox(Id, Name, null, AddPadding);
        }

        public static IHtmlString GetAsCheckBox(this bool Value,string Id, string Name, Dictionary<string, string>? DataItems, bool AddPadding = false)
        {
            // Name and Id are attribute-encoded; the fixed value true is what a browser submits
            // for a ticked box, while an unticked box submits nothing for this name.
            string Content = $"<input type=\"checkbox\" name=\"{HttpUtility.HtmlAttributeEncode(Name)}\" id=\"{HttpUtility.HtmlAttributeEncode(Id)}\" value=\"true\"";
            if( AddPadding == true )
            {
                Content += $" class=\"mr-1\"";
            }
            if( Value == true )
            {
                Content += " checked";
            }
            if( DataItems != null )
            {
                Content += $" {string.Join(" ", DataItems.Select(K=> $"data-{K.Key}=\"{HttpUtility.HtmlAttributeEncode(K.Value)}\"" )) }";
            }
            Content += " />";
            return new HtmlString(Content);
        }

        public static string GetDisplayValueAsString(this bool Value)
        {
            return "<i class=\"fa-regular fa-square" + (Value == true ? "-check" : "") + "\"></i>";
        }

        public static IHtmlString GetDisplayValue(this bool Value)
        {
            return new HtmlString(Value.GetDisplayValueAsString());
        }
    }
}
