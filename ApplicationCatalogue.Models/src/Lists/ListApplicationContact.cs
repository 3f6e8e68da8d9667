/*
 * List-row form of a contact, built on BaseListItem instead of BaseCloneable and implementing the
 * same IApplicationContact contract. Its attributes differ from ApplicationContact: the email has
 * no validation, and the role fields are only marked optional.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.Models.Lists {
  public class ListApplicationContact
    : BaseListItem, IApplicationContact {
    #region Input Fields 
    public string ContactName { get; set; }
    public string EmailAddress { get; set; }
    public bool ExternalContractor { get; set; }
    public bool LeftCompany { get; set; }

    [OptionalValue]
    public bool PrimaryContact { get; set; }

    [OptionalValue]
    public int PrimaryContactCount { get; set; }

    [OptionalValue]
    public int SecondaryContactCount { get; set; }
    #endregion
    #region Ignored Fields 
    [AlternativeFieldName("IsUser")]
    public bool User { get; set; }
    #endregion
    #region Ignored Fields 
    /// <summary>
    /// This integer is outside IApplicationContact, is marked Ignore, and has no counterpart on
    /// ApplicationContact.
    /// </summary>
    [Ignore]
    public int SecondaryContact { get; set; }
    #endregion
    #region Constructors 
    public ListApplicationContact() :
      base() { }
    #endregion
  }

}
