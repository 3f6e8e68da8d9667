/*
 * Distinguishes the two kinds of node under a web site. Application is 0, so an unset value of
 * this type reads as Application.
 */
using ApplicationCatalogue.Models.Attributes;
using MVC.Utilities.Attributes;

namespace ApplicationCatalogue.Models.Enumerations
{
    public enum WebSiteChildNodeType
    {
        [EnumValueDisplay(Name = "Application", StyleName = "fa-solid fa-earth-europe")]
        Application = 0,
        [EnumValueDisplay(Name = "Virtual Directory", StyleName = "fa-regular fa-folder-open")]
        VirtualDirectory
    }
}
