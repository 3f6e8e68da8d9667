using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using MVC.Utilities.Models;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ApplicationCatalogue.Models.LookupDefinitions;

/// <summary>
/// A dropdown option with an integer id and extra data attributes. "Default" is excluded from data
/// access.
/// </summary>
[IgnoreProperties("Default")]
public class ExtendedSelectOption : SelectOption, IDataItem<int>
{
    /// <summary>
    /// Gets the data items.
    /// </summary>
    /// <value>The data items.</value>
    public Dictionary<string, string> DataItems { get; } = new Dictionary<string, string>();

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>
    public int Id { get; set; }

    /// <summary>
    /// Source must be an ExtendedSelectOption, or the cast gives null and the copy throws.
    /// DataItems has no setter, so it is copied entry by entry; an existing key throws.
    /// </summary>
    public void Assign(IDataItem Source)
    {
        foreach (PropertyInfo P in this.GetType().GetProperties().Where(P => P.CanRead && P.CanWrite))
        {
            P.SetValue(this, P.GetValue(Source as ExtendedSelectOption));
        }

        foreach (KeyValuePair<string, string> K in (Source as ExtendedSelectOption).DataItems)
        {
            this.DataItems.Add(K.Key, K.Value);
        }
    }

    /// <summary>
    /// Builds a fresh option of the same type, so the copy gets its own DataItems dictionary.
    /// </summary>
    public IDataItem Clone()
    {
        ExtendedSelectOption Returnvalue = (ExtendedSelectOption)System.Activator.CreateInstance(GetType());
        Returnvalue.Assign(this);

        return Returnvalue;
    }

    public IEnumerable<PropertyInfo> GetProperties() => this.GetType().GetProperties().Where(P => P.CanRead && P.CanWrite);
}
