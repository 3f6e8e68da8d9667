using ApplicationCatalogue.UI.Tables.Models.Buttons;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using System.Collections.Generic;
using System.Web;

namespace ApplicationCatalogue.UI.Tables.Interfaces
{
  public interface ITableDefinition<T>
   where T : IDataItem<int>
  {
    /// <summary>
    /// Takes a prebuilt column; the other overloads build one from a heading and a per-row value
    /// function.
    /// </summary>
    void AddColumn( ITableColumn<T> ColumnDefinition );

    void AddColumn( string ColumnHeading, System.Func<T, string> GetValue );

    /// <summary>
    /// The function form decides alignment per item; the bool overload fixes it for every row.
    /// </summary>
    void AddColumn( string ColumnHeading, System.Func<T, bool> CentreAlign, System.Func<T, string> GetValue );

    void AddColumn( string ColumnHeading, bool CentreAlign, System.Func<T, string> GetValue );

    /// <summary>
    /// This will <b>add</b> the controllers <i>Edit</i>, <i>View</i> and <i>Delete</i> verbs to the end of the table and automatically hide the edit or delete button if the item is used elsewhere in the database.
    /// </summary>
    ButtonColumn<T> AddEditViewDeleteColumn();

    /// <summary>
    /// This will <b>add</b> the controllers <i>Edit</i>, <i>View</i> and <i>Delete</i> verbs to the end of the table
    /// </summary>
    /// <param name="ControllerName">The name of the controller</param>
    /// <param name="IgnoreUsageCount">If <code>true</code> the usage count is ignored when showing the edit and delete buttons.</param>
    ButtonColumn<T> AddEditViewDeleteColumn( string ControllerName, bool IgnoreUsageCount = false );

    /// <summary>
    /// Gets the html for the table without using datatables
    /// </summary>
    IHtmlString RenderTable();

    /// <summary>
    /// There are no setters, so callers change these lists' contents rather than replacing them.
    /// </summary>
    IList<string> AdditionalStyles { get; }

    /// <summary>
    /// The columns for the table
    /// </summary>
    IList<ITableColumn<T>> Columns { get; }

    IList<int> NoSortColumns { get; }

    /// <summary>
    /// Gets or sets the title for the table
    /// </summary>
    string TableName { get; set; }
  }
}
