/*
 * Shared contract for contact records, built on IDataItem<int> and implemented by both
 * ApplicationContact and ListApplicationContact. Password and Username are not part of it, so code
 * holding only this interface cannot reach them.
 */
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.Models.Interfaces {
  public interface IApplicationContact
    : IDataItem<int> {
    #region Input Fields 
    string ContactName { get; set; }
    
    string EmailAddress { get; set; }
    bool ExternalContractor { get; set; }
    bool LeftCompany { get; set; }
    bool PrimaryContact { get; set; }
    int PrimaryContactCount { get; set; }
    int SecondaryContactCount { get; set; }
    #endregion
    #region Ignored Fields 
    bool User { get; set; }
    #endregion
  }
}
