/*
 * Runs Applications.ForDatabase with the database id and maps each row of its first result table
 * to a RelatedApplication.
 */
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.Display;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 public class AccessRelatedApplications : BaseDataAccess
 {
  public AccessRelatedApplications(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
  }

  public DataItems<RelatedApplication> ApplicationsRelatedToDatabase(int DatabaseId) {
   // The id parameter comes from the base class, which also runs the procedure.
   var ds = ExecuteStoredProcedure("Applications.ForDatabase", GetIdParameter(DatabaseId));
   var relatedApplications = new DataItems<RelatedApplication>();

   // Populate with data models
   DataItemsHelper.PopulateItems(relatedApplications, ds.Tables[0]);

   return relatedApplications;
  }
 }
}
