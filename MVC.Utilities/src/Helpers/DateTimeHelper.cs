/*
 * Builds HTML date inputs and a time element from a nullable DateTime by appending attributes to a
 * string, attribute-encoding names, ids, classes and data values. A null value yields an input
 * with no value attribute, or an empty string for the time tag. Each DataItems entry becomes a
 * data-{key} attribute, so an entry row with value 7 renders data-row="7".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MVC.Utilities.Helpers
{
    public static class DateTimeHelper
    {


        public static IHtmlString GetAsDateEdit(this DateTime? DateTimeValue, string Id, string Name, string Styles = "form-control", Dictionary<string, string>? DataItems = null)
        {
            string Content = $"<input type=\"date\" name=\"{HttpUtility.HtmlAttributeEncode(Name)}\" id=\"{HttpUtility.HtmlAttributeEncode(Id)}\"";
            if(string.IsNullOrWhiteSpace(Styles) == false)
            {
                Content += $" class=\"{HttpUtility.HtmlAttributeEncode(Styles)}\"";
            }
            if( DateTimeValue.HasValue == true )
            {
                // The yyyy-MM-dd form is the value format a date input reads, whatever the display
                // culture.
                Content += $" value=\"{DateTimeValue.Value:yyyy-MM-dd}\"";
            }

            if( DataItems != null )
            {
                Content += $" {string.Join(" ", DataItems.Select(K => $"data-{K.Key}=\"{HttpUtility.HtmlAttributeEncode(K.Value)}\""))}";
            }

            Content += " />";
            return new HtmlString(Content);
        }


        public static IHtmlString GetAsDateTimeEdit(this DateTime? DateTimeValue, string Id, string Name, Dictionary<string, string>? DataItems = null)
        {
            string Content = $"<input type=\"datetime-local\" name=\"{HttpUtility.HtmlAttributeEncode(Name)}\" id=\"{HttpUtility.HtmlAttributeEncode(Id)}\"";

            if( DateTimeValue.HasValue == true )
            {
                // Only hours and minutes are written, so seconds are dropped from the prefilled
                // value.
                Content += $" value=\"{DateTimeValue.Value:yyyy-MM-dd HH:mm}\"";
            }

            if( DataItems != null )
            {
                Content += $" {string.Join(" ", DataItems.Select(K => $"data-{K.Key}=\"{HttpUtility.HtmlAttributeEncode(K.Value)}\""))}";
            }

            Content += " />";
            return new HtmlString(Content);
        }


        public static IHtmlString GetAsTimeTag(this DateTime? DateTimeValue, string Id = "", Dictionary<string, string>? DataItems = null)
        {
            // Nothing is rendered for a missing value, so views can call this without checking for
            // null first.
            if( DateTimeValue.HasValue == false )
            {
                return new HtmlString("");
            }

            string DataExtension = "";
            if( DataItems != null )
            {
                DataExtension = string.Join(" ", DataItems.Select(K => $"data-{K.Key}=\"{HttpUtility.HtmlAttributeEncode(K.Value)}\""));
            }

            string AddId = "";
            if( string.IsNullOrWhiteSpace(Id) == false )
            {
                AddId = $" id=\"{HttpUtility.HtmlAttributeEncode(Id)}\"";
            }

            // The datetime attribute carries the sortable year-month-day form while the visible
            // text runs day, month, year, so day 5 of month 3 reads 05/03 followed by the year.
            return new HtmlString($"<time{AddId} datetime=\"{DateTimeValue:yyyy-MM-dd}\" {DataExtension}>{DateTimeValue:dd/MM/yyyy}</time>");
        }
    }
}
