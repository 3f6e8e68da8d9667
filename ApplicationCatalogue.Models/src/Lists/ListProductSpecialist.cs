using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Lists;

/// <seealso cref="ApplicationCatalogue.Models.Data.Base.BaseListItem" />
public class ListProductSpecialist : BaseListItem, IProductSpecialist
{
    /// <summary>
    /// Gets or sets the name of the contact.
    /// </summary>
    /// <value>The name of the contact.</value>
    public string ContactName { get; set; }

    /// <summary>
    /// Gets or sets the email address.
    /// </summary>
    /// <value>The email address.</value>
    public string EmailAddress { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [external contractor].
    /// </summary>
    /// <value><c>true</c> if [external contractor]; otherwise, <c>false</c>.</value>
    public bool ExternalContractor { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [left company].
    /// </summary>
    /// <value><c>true</c> if [left company]; otherwise, <c>false</c>.</value>
    public bool LeftCompany { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [primary contact].
    /// </summary>
    /// <value><c>true</c> if [primary contact]; otherwise, <c>false</c>.</value>
    [OptionalValue]
    public bool PrimaryContact { get; set; }

    /// <summary>
    /// Gets or sets the primary contact count.
    /// </summary>
    /// <value>The primary contact count.</value>
    [OptionalValue]
    public int PrimaryContactCount { get; set; }

    /// <summary>
    /// Gets or sets the secondary contact.
    /// </summary>
    /// <value>The secondary contact.</value>
    [Ignore]
    public int SecondaryContact { get; set; }

    /// <summary>
    /// Gets or sets the secondary contact count.
    /// </summary>
    /// <value>The secondary contact count.</value>
    [OptionalValue]
    public int SecondaryContactCount { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ListProductSpecialist"/> is user.
    /// </summary>
    /// <value><c>true</c> if user; otherwise, <c>false</c>.</value>
    [AlternativeFieldName("IsUser")]
    public bool User { get; set; }
}
