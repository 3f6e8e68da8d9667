/*
 * Lists and saves solutions through the generic base. Only display and edit retrieval are
 * overridden. Display maps four result sets from the retrieve procedure. Edit lets the base create
 * the item and then fills it from the edit procedure.
 */
using ApplicationCatalogue.Models.AddEdit;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Lists;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using NLog;
using System.Data.SqlTypes;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 /// <summary>
 /// Solutions use the generic list and edit handling. Only the display and edit retrievals are custom.
 /// </summary>
 public class AccessSolutions : BaseDataAccess<AddEditSolution, ListSolution, DisplaySolution, AddEditSolution>
 {
  public AccessSolutions(IDataAccess DataAccess) : base(DataAccess) {}

  /// <summary>
  /// The procedure must return at least four tables in this order: the solution, its applications,
  /// the projects depending on it, and the projects it depends on.
  /// </summary>
  public override DisplaySolution RetrieveItem(params IParameter[] Parameters) {
   var ds = ExecuteStoredProcedure(RetrieveItemProcedureName, Parameters);
   var display = new DisplaySolution();

   DataItemHelper.PopulateProperties(display, ds.Tables[0]);
   DataItemsHelper.PopulateItems(display.Applications, ds.Tables[1]);
   DataItemsHelper.PopulateItems(display.ProjectsThatDependOnThisProject, ds.Tables[2]);
   DataItemsHelper.PopulateItems(display.ProjectsThatThisProjectsDependsOn, ds.Tables[3]);

   return display;
  }

  protected override AddEditSolution InternalRetrieveItemForEdit(int Id) {
   var item = base.InternalRetrieveItemForEdit(Id);
   // The base item is built first. Its properties are then set from table 0 of a second call, made
   // with only the id.
   DataItemHelper.PopulateProperties(item, ExecuteStoredProcedure(RetrieveItemForEditProcedureName, GetIdParameter(Id)).Tables[0]);
   return item;
  }
 }
}
