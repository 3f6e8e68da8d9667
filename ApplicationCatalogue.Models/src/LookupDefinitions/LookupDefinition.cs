using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.ReferenceTables;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using Data.Access.Models;
using System.Collections.Generic;

namespace ApplicationCatalogue.Models.LookupDefinitions;

/// <seealso cref="ApplicationCatalogue.Models.Data.Base.BaseCloneable" />
public class LookupDefinition<T>: BaseCloneable where T: ExtendedSelectOption
{
    /// <summary>
    /// Gets or sets the add item.
    /// </summary>
    /// <value>The add item.</value>
    public LookupAddItem AddItem { get; set; }

    /// <summary>
    /// Gets the additional styles.
    /// </summary>
    /// <value>The additional styles.</value>
    public List<string> AdditionalStyles { get; } = [];

    /// <summary>
    /// Gets or sets the caption.
    /// </summary>
    /// <value>The caption.</value>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets the control identifier.
    /// </summary>
    /// <value>The control identifier.</value>
    public string ControlId { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [custom renderer].
    /// </summary>
    /// <value><c>true</c> if [custom renderer]; otherwise, <c>false</c>.</value>
    public bool CustomRenderer { get; set; }

    /// <summary>
    /// Gets or sets the hint.
    /// </summary>
    /// <value>The hint.</value>
    public string Hint { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [multi select].
    /// </summary>
    /// <value><c>true</c> if [multi select]; otherwise, <c>false</c>.</value>
    public bool MultiSelect { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets the options.
    /// </summary>
    /// <value>The options.</value>
    public DataItems<T> Options { get; } = [];

    /// <summary>
    /// Gets or sets the place holder.
    /// </summary>
    /// <value>The place holder.</value>
    public string PlaceHolder { get; set; } = "Please select a value";

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="LookupDefinition{T}"/> is required.
    /// </summary>
    /// <value><c>true</c> if required; otherwise, <c>false</c>.</value>
    public bool Required { get; set; }

    /// <seealso cref="BaseCloneable.Assign(IDataItem)" />
    public override void Assign(IDataItem Source)
    {
        // The base copy handles settable properties; Options and AdditionalStyles are get-only and
        // are copied below.
        base.Assign(Source);

        // Each option is cloned, so changing the copy's options leaves the source's untouched.
        foreach (T O in (Source as LookupDefinition<T>).Options)
        {
            this.Options.Add((T)O.Clone());
        }

        // Styles are appended, so entries already on this instance stay.
        this.AdditionalStyles.AddRange((Source as LookupDefinition<T>).AdditionalStyles);
    }
}
