/*
 * Loads lookup options through the generic base list retrieval, using the stored procedure name
 * passed to the constructor, and then gives each option extra data attributes. After the base has
 * filled the list, each column whose name starts with "Data" is copied from every row into the
 * DataItems of the option with the same Id. The key is built from the column name. Single-item
 * retrieval always returns null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using NLog;
using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.LookupDefinitions;

namespace ApplicationCatalogue.DataAccess.DataAccess {
 public class AccessDataForLookup<T> : BaseDataAccess<ExtendedSelectOption, T, ExtendedSelectOption, ExtendedSelectOption> where T : ExtendedSelectOption {
  public AccessDataForLookup(IDataAccess DataAccess, string RetrieveDataStoredProcedure) : base(DataAccess) {
   Logger = LogManager.GetCurrentClassLogger();
   RetrieveAllProcedureName = RetrieveDataStoredProcedure;
  }

  public override ExtendedSelectOption RetrieveItem(params IParameter[] Parameters) {
   return null;
  }

  /// <summary>
  /// Removes each "Data" (case-sensitive), starts from "data", puts a hyphen before every capital
  /// A–Z and lowercases the result. For example, "DataParentId" becomes "ParentId", then
  /// "data-Parent-Id", then "data-parent-id".
  /// </summary>
  private string GetDataItemName(string FieldName) {
   var Field = FieldName.Replace("Data","");
   var DataItemName = "data";

   foreach (var CharacterInField in Field) {
    if (Regex.IsMatch(CharacterInField.ToString(), @"[A-Z]")) {
     DataItemName += "-";
    }

    DataItemName += CharacterInField.ToString();
   }

   return DataItemName.ToLower();
  }

  public DataItems<T> RetrieveItems(IParameters Parameters) {
   return base.InternalRetrieveItems(Parameters);
  }

  protected override void SetCustomPropertiesListItems(DataItems<T> ListItems, DataSet Data) {
   base.SetCustomPropertiesListItems(ListItems, Data);

   // This match ignores case, but GetDataItemName only strips "Data" with a capital D.
   var DataColumns = Data.Tables[0].Columns.Cast<DataColumn>().Where(C => Regex.IsMatch(C.ColumnName, @"^Data", RegexOptions.IgnoreCase));

   // go through returned options & add data items...
   foreach (DataRow row in Data.Tables[0].Rows) {
    // Each row's Id must be a non-null int. Rows with no matching option are logged at debug level
    // and skipped.
    var extendedSelectOption = ListItems.FirstOrDefault(E => E.Id == row.Field<int>("Id"));

    if (extendedSelectOption == null) {
     Logger.Debug($"Failed to find option for {row.Field<int>("Id")}");
     continue;
    }

    foreach (var DataColumn in DataColumns) {
     extendedSelectOption.DataItems.Add(GetDataItemName(DataColumn.ColumnName), row[DataColumn.ColumnName].ToString());
    }
   }
  }
 }
}
