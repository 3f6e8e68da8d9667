using System;

namespace MVC.Utilities.Attributes;

///<summary>
///EnumValueDisplayAttribute is used for displays with dropDownLists or lookups  <para/>
///To enable groups in a dropDownList set the lookup grouping to "true" in the DropDownListFor method.<para/>
///The GroupName on the attribute will be used.<para/>
///If lookup grouping is not set to "true", the HtmlHelpers will ignore group names.<para/>
///</summary>
[AttributeUsage(
    AttributeTargets.Field |
    AttributeTargets.Property |
    AttributeTargets.Parameter |
    AttributeTargets.Method,
    AllowMultiple = false
    )]
public sealed class EnumValueDisplayAttribute : Attribute
{
    ///<summary>
    ///EnumValueDisplayAttribute is used for displays with dropDownLists or lookups  <para/>
    ///</summary>
    public EnumValueDisplayAttribute()
    {

    }
    ///<summary>
    ///If set, text can be added to the description
    ///</summary>
    public string? Description { get; set; }
    ///<summary>
    ///To enable groups in a DropDownList, set the lookup grouping to "true" in the DropDownListFor method.<para/>
    ///GroupName will be used in the rendering of the lookup.<para/>
    ///If lookup grouping is not set to true, the HtmlHelpers will ignore group names.<para/>
    ///</summary>
    public string? GroupName { get; set; }
    ///<summary>
    ///Text that will appear for the item list.
    ///If name not set the text of the item will default to the enum name.
    /// Only if the enum name is not returning the proper display or not available will this need to be set.
    ///</summary>
    public string? Name { get; set; }
    ///<summary>
    ///If set, Order will be used to sort the list of items from low to high.
    ///</summary>
    public int Order { get; set; }
    ///<summary>
    ///If set, text can be added to the item, [item].Prompt
    ///</summary>
    public string? Prompt { get; set; }
    ///<summary>
    ///If set, a CSS class name can be added to the item.
    ///</summary>
    public string? StyleName { get; set; }

}
