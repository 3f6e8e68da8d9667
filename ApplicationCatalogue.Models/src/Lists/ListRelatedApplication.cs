/*
 * Cloneable holder for one related application's name, with a constructor that only chains to the
 * base.
 */
using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.Lists {
  public class ListRelatedApplication
   : BaseCloneable {
    public string ApplicationName { get; set; }

    #region Constructors 
    public ListRelatedApplication() :
     base() { }
    #endregion
  }

}
