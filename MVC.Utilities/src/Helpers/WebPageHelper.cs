using System.Collections.Generic;
using System.Web.Mvc;

namespace MVC.Utilities.Helpers;
/// <summary>
/// Provides helper methods for managing web pages within an ASP.NET MVC application,
/// such as adding scripts or styles to a page through its ViewBag.
/// </summary>
public static class WebPageHelper
{

    /// <summary>
    /// Reads a ViewBag member by name through the page's ViewData; a missing member yields
    /// default(T), which is null for a list.
    /// </summary>
    private static T? GetProperty<T>(
           this WebViewPage Page
         , string Name
         )
    {
        return (T?)Page.ViewData[Name];
    }
    /// <summary>
    /// Adds an additional script URL to the ViewBag's AdditionalScripts collection associated with the current web page.
    /// If the collection does not exist, it initializes a new one before adding the provided URL.
    /// </summary>
    /// <param name="Page">The current view page where the script URL will be added.</param>
    /// <param name="Script">The script URL to add to the page.</param>
    public static void AddAdditionalScript(
        this WebViewPage Page
        , string Script
        )
    {
        // The cast from the dynamic ViewBag gives null when nothing was stored, so the first call
        // creates the list and later calls append to the same instance.
        var _scripts = (List<string>)Page.ViewBag.AdditionalScripts;
        if (_scripts == null)
        {
            _scripts = new List<string>();
            // The list is stored in ViewBag before adding, so the layout reads the same object
            // that later calls keep filling.
            Page.ViewBag.AdditionalScripts = _scripts;
        }
        _scripts.Add(Script);
    }
    /// <summary>
    /// Adds multiple additional script URLs to the ViewBag's AdditionalScripts collection within the current web page.
    /// If the collection is not found, this method initializes it before appending the provided URLs.
    /// </summary>
    /// <param name="Page">The current view page where the scripts will be appended.</param>
    /// <param name="Scripts">A variable number of script URLs to be added to the page.</param>
    public static void AddAdditionalScripts(
        this WebViewPage Page
        , params string[] Scripts
        )
    {
        // This overload reads through GetProperty, which sees the same ViewBag member as the
        // dynamic reads.
        var _scripts = Page.GetProperty<List<string>>("AdditionalScripts");
        if (_scripts == null)
        {
            _scripts = new List<string>();
            Page.ViewBag.AdditionalScripts = _scripts;
        }
        _scripts.AddRange(Scripts);
    }
    /// <summary>
    /// Adds additional stylesheet for the current MVC page.
    /// </summary>
    /// <param name="Page">The current MVC web view page.</param>
    /// <param name="StyleSheet">The stylesheet to be added.</param>
    public static void AddAdditionalStyles(
         this WebViewPage Page
        , string StyleSheet
        )
    {
        // Styles go in AdditionalStyles, kept apart from scripts; the spelling must match the name
        // the layout reads.
        var _sheets = (List<string>)Page.ViewBag.AdditionalStyles;
        if (_sheets == null)
        {
            _sheets = new List<string>();
            Page.ViewBag.AdditionalStyles = _sheets;
        }
        _sheets.Add(StyleSheet);
    }

}
