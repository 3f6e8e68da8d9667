using System;
using System.Data;
using ApplicationCatalogue.DataAccess.DataAccess.Base;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;

namespace ApplicationCatalogue.DataAccess.DataAccess
{
 /// <summary>
 /// Reference table items are saved through procedures whose names come from the item's type name.
 /// </summary>
 public class ReferenceTableDataAccess : BaseDataAccess
 {
  private readonly IDataAccess _dataAccess;

  public const string ParameterReferenceTableId = "@ReferenceTableId";

  public ReferenceTableDataAccess(IDataAccess DataAccess) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
   _dataAccess = DataAccess;
  }

  /// <summary>
  /// Add an item
  /// </summary>
  /// <param name="Item"></param>
  public void AddItem(BaseSaveReferenceTable Item) {
   // The connection is opened here and closed in finally, even when the call throws.
   _dataAccess.Connect();
   try {
    var StoredProcedure = GetStoredProcedureName(Item.GetType().Name, "Create");

    // Save and Update exceptions propagate to the caller, unlike Delete, which turns them into a
    // response.
    _dataAccess.ExecuteStoredProcedure(StoredProcedure, GetParameters(Item, false));
   } finally {
    _dataAccess.Disconnect();
   }
  }

  /// <summary>
  /// Delete an item and return status of operation
  /// </summary>
  /// <param name="ReferenceTable"></param>
  /// <param name="ItemId"></param>
  /// <returns></returns>
  public ActionResponse DeleteItem(ReferenceTable ReferenceTable, int ItemId) {
   _dataAccess.Connect();
   try {
    var Parameters = new Parameters { new Parameter(ParameterReferenceTableId, ReferenceTable), GetIdParameter(ItemId) };
    // The procedure must return one row with an error code and error text. An empty result throws
    // and is reported as ErrorCode.InternalServerError.
    var Row = _dataAccess.ExecuteStoredProcedure("DeleteReferenceTableValue", Parameters).Tables[0];

    return new ActionResponse { ErrorCode = Row.Rows[0].Field<ErrorCode>(FieldNameErrorCode), ErrorMessage = Row.Rows[0].Field<string>(FieldNameErrorText) };
   } catch (Exception E) {
    Logger.Error(E, "DeleteItem");
    return new ActionResponse { ErrorCode = ErrorCode.InternalServerError, ErrorMessage = $"Failed to delete item {ItemId} from {ReferenceTable}" };
   } finally {
    _dataAccess.Disconnect();
   }
  }

  /// <summary>
  /// The procedure name is the type name with "Save" replaced by the verb. For example,
  /// "SaveColour" with "Create" gives "CreateColour". Every "Save" in the name is replaced.
  /// </summary>
  private string GetStoredProcedureName(string TypeName, string Verb) {
   return TypeName.Replace("Save", Verb);
  }

  /// <summary>
  /// Update an item
  /// </summary>
  /// <param name="Item"></param>
  public void UpdateItem(BaseSaveReferenceTable Item) {
   _dataAccess.Connect();
   try {
    var StoredProcedure = GetStoredProcedureName(Item.GetType().Name, "Update");

    // The true flag is passed only for updates. This is the one difference in parameters from
    // AddItem.
    _dataAccess.ExecuteStoredProcedure(StoredProcedure, GetParameters(Item, true));
   } finally {
    _dataAccess.Disconnect();
   }
  }
 }
}
