/*
 * Contact record for an application: name, email, contractor and left-company flags, optional
 * credentials, and primary and secondary contact counts. It derives from BaseCloneable and is
 * exposed through IApplicationContact. Its only behaviour comes from the property attributes, and
 * the constructor just chains to the base.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using System.ComponentModel.DataAnnotations;

namespace ApplicationCatalogue.Models.Data {
  public class ApplicationContact
    : BaseCloneable, IApplicationContact {
    #region Input Fields 
    public string ContactName { get; set; }

    /// <summary>
    /// The DataAnnotations attribute is only checked when a validator runs over the object;
    /// assigning a malformed string through the setter is still accepted.
    /// </summary>
    [EmailAddress]
    public string EmailAddress { get; set; }
    public bool ExternalContractor { get; set; }
    public bool LeftCompany { get; set; }

    [OptionalValue]
    public string Password { get; set; }

    /// <summary>
    /// These three role fields carry IgnoreForAdd and IgnoreForUpdate markers as well as
    /// OptionalValue, which sets them apart from the other input fields.
    /// </summary>
    [IgnoreForAdd]
    [IgnoreForUpdate]
    [OptionalValue]
    public bool PrimaryContact { get; set; }

    [IgnoreForAdd]
    [IgnoreForUpdate]
    [OptionalValue]
    public int PrimaryContactCount { get; set; }

    [IgnoreForAdd]
    [IgnoreForUpdate]
    [OptionalValue]
    public int SecondaryContactCount { get; set; }
    #endregion
    #region Ignored Fields 
    /// <summary>
    /// This property sits in the ignored-fields region but has no ignore marker; only the
    /// alternative name IsUser is attached.
    /// </summary>
    [AlternativeFieldName("IsUser")]
    public bool User { get; set; }
    #endregion
    #region Optional Fields 
    [OptionalValue]
    public string Username { get; set; }
    #endregion
    #region Constructors 
    public ApplicationContact() :
      base() { }
    #endregion
  }

}
