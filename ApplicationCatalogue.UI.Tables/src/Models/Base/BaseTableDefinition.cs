/*
 * Builds an HTML table, or a JSON description of one, for a set of data items from an ordered list
 * of column definitions. Each column pairs a heading, or a title computed from all the items, with
 * functions that give each item's cell text and centre alignment. Subclasses add columns through
 * the AddColumn overloads and helpers, then RenderTable, ToString or GetTableDataForData walk
 * DataItems on every call. HTML rendering first runs the InternalPreRenderData hook, so subclasses
 * can still change styles, footer or columns. Columns, AdditionalStyles and NoSortColumns are
 * lists that persist between renders.
 */
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.UI.Tables.Interfaces;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using ApplicationCatalogue.UI.Tables.Models.Display;
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using MVC.Utilities.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace ApplicationCatalogue.UI.Tables.Models.Base
{
  public abstract class BaseTableDefinition<T> : ITableDefinition<T>
   where T : IDataItem<int>
  {
    /// <summary>
    /// Created on first use by JSONStringify and reused by later calls on the same table.
    /// </summary>
    private JsonSerializer _serializer;

    protected const string FixedIPAddressFooter = "<p>* Means the IP address is fixed</p>";
    private const string PropertyInstanceType = "InstanceType";
    private const string PropertyNotes = "Notes";
    protected const string UsageCountTitle = "Usage Count <i class=\"fa-regular fa-circle-exclamation ms-1 text-primary\" data-toggle=\"tooltip\" title=\"This is only direct dependencies\"></i>";

    public IList<string> AdditionalStyles { get; } = new List<string>();

    public IList<ITableColumn<T>> Columns { get; } = new List<ITableColumn<T>>();

    /// <summary>
    /// Column indexes written as the comma-separated data-no-sort-columns attribute and also passed
    /// to the JSON table.
    /// </summary>
    public IList<int> NoSortColumns { get; } = new List<int>();

    protected string TableFooterStyle { get; set; } = "call-out call-out-primary";

    /// <summary>
    /// DataItems also has a public setter, and rendering reads whatever set it holds at that
    /// moment.
    /// </summary>
    protected BaseTableDefinition( IDataItems<T> DataItems ) => this.DataItems = DataItems;

    public void AddColumn( ITableColumn<T> ColumnDefinition ) => Columns.Add( ColumnDefinition );

    /// <summary>
    /// Left-aligned by default, because it passes false to the boolean overload.
    /// </summary>
    public void AddColumn( string ColumnHeading, Func<T, string> GetValue ) => AddColumn( ColumnHeading, false, GetValue );

    /// <summary>
    /// Alignment is decided per item, so cells in the same column can differ in whether they are
    /// centred.
    /// </summary>
    public void AddColumn( string ColumnHeading, Func<T, bool> CentreAlign, Func<T, string> GetValue )
    {
      TableColumn<T> Column = new()
      {
        ColumnHeading = ColumnHeading,
        GetCentreAlign = CentreAlign,
        GetColumnValue = GetValue
      };
      Columns.Add( Column );
    }

    public void AddColumn( string ColumnHeading, bool CentreAlign, Func<T, string> GetValue )
    {
      TableColumn<T> Column = new()
      {
        CentreAlign = CentreAlign,
        ColumnHeading = ColumnHeading,
        GetColumnValue = GetValue
      };
      Columns.Add( Column );
    }

    /// <summary>
    /// The title is computed from the whole DataItems set at render time, so a heading can depend
    /// on the items shown.
    /// </summary>
    protected void AddColumn( Func<IEnumerable<T>, string> GetTitle, Func<T, string> GetValue ) => AddColumn( GetTitle, false, GetValue );

    protected void AddColumn( Func<IEnumerable<T>, string> GetTitle, bool CentreAlign, Func<T, string> GetValue )
    {
      TableColumn<T> Column = new()
      {
        CentreAlign = CentreAlign,
        GetColumnTitle = GetTitle,
        GetColumnValue = GetValue
      };
      Columns.Add( Column );
    }

    public ButtonColumn<T> AddEditViewDeleteColumn() => AddEditViewDeleteColumn( "", false );

    /// <summary>
    /// The column is added before it is returned, so a caller can keep configuring it and the
    /// changes still appear in the table. The parameterless overload passes an empty controller
    /// name.
    /// </summary>
    public ButtonColumn<T> AddEditViewDeleteColumn( string ControllerName, bool IgnoreUsageCount = false )
    {
      ButtonColumn<T> Column = new( IgnoreUsageCount ) { Controller = ControllerName };
      AddColumn( Column );
      return Column;
    }

    protected void AddInstanceTypeColumn()
    {
      // Checks T's static type for a property named exactly InstanceType, case-sensitively. If it
      // has none, no column is added at all.
      if( typeof( T ).GetProperties().All( P => string.Compare( P.Name, PropertyInstanceType, StringComparison.InvariantCulture ) != 0 ) )
        return;
      AddColumn( "Instance Type",
        T =>
        {
          InstanceType InstanceType = default( InstanceType );
          // Looks the property up again on the item's runtime type. If that type lacks it, the
          // cell shows the default InstanceType. The cast requires the property to hold an
          // InstanceType value.
          PropertyInfo Property = T.GetType()
            .GetProperties()
              .FirstOrDefault( P => string.Compare( P.Name, PropertyInstanceType, StringComparison.InvariantCulture ) == 0 );
          if( Property != null )
            InstanceType = ( InstanceType ) Property.GetValue( T );
          return "<i class=\"" + InstanceType.GetDisplayStyle() + " me-1\"></i>" + InstanceType.GetDisplayString();
        } );
    }

    protected void AddNotesColumn()
    {
      // Same guard as the instance type column: no Notes property on T means no column.
      if( typeof( T ).GetProperties().All( P => string.Compare( P.Name, PropertyNotes, StringComparison.InvariantCulture ) != 0 ) )
        return;
      AddColumn( PropertyNotes,
        T =>
        {
          PropertyInfo Property = T.GetType()
            .GetProperties()
              .FirstOrDefault( P => string.Compare( P.Name, PropertyNotes, StringComparison.InvariantCulture ) == 0 );
          // The value is HTML-encoded, so markup stored in notes shows as text. A null value gives
          // an empty span.
          return Property == null ? "" : string.Format( "<span class=\"notes\">{0}</span>", HttpUtility.HtmlEncode( Convert.ToString( Property.GetValue( T ) ) ) );
        } );
    }

    protected string JSONStringify( IDataItem<int> DataItem )
    {
      if( _serializer == null )
        _serializer = new JsonSerializer();
      using( StringWriter Output = new() )
      {
        _serializer.Serialize( new JsonTextWriter( Output ), DataItem );
        // Turns the JSON into single-quoted form, which can then sit inside a double-quoted
        // attribute. Apostrophes are replaced first so they are not confused with the new quotes,
        // e.g. {"Text":"it's"} becomes {'Text':'it#27s'}.
        return Output.ToString().Replace( "'", "#27" ).Replace( "\"", "'" );
      }
    }

    /// <summary>
    /// Writes the table as JSON straight into the page's output writer instead of returning HTML.
    /// Headings follow the same rule as GetTitle, and centred cells are wrapped in a text-center
    /// span rather than given a class on the cell.
    /// </summary>
    public void GetTableDataForData<TModel>( WebViewPage<TModel> Page )
    {
      Table Output = new( DataItems.Count, Columns.Count ) { NoSortColumns = NoSortColumns };
      Output.HeaderCells.AddRange( Columns.Select( C =>
      {
        string Title = C.ColumnHeading;
        if( C.GetColumnTitle != null )
          Title = C.GetColumnTitle( DataItems );
        return Title;
      } ) );
      foreach( T Item in DataItems )
      {
        TableRow Row = Output.AddRow();
        // Each row carries the item's Id and the item itself alongside its cell strings.
        Row.ItemId = Item.Id;
        Row.Item = Item;
        foreach( ITableColumn<T> Column in Columns )
          Row.Cells.Add( !Column.GetCentreAlign( Item )
            ? Column.GetColumnValue( Item )
            : "<span class='text-center'>" + Column.GetColumnValue( Item ) + "</span>" );
      }
      new JsonSerializer().Serialize( new JsonTextWriter( Page.ViewContext.Writer ), Output );
    }

    private string GetTitle( ITableColumn<T> Column )
    {
      string Title = Column.ColumnHeading;
      if( Column.GetColumnTitle != null )
        Title = Column.GetColumnTitle( DataItems );
      return Title;
    }

    protected virtual void InternalPreRenderData()
    {
    }

    private StringBuilder InternalRenderTable()
    {
      // Runs before anything reads the columns or styles, so overrides can still change them. It
      // runs again on every render.
      InternalPreRenderData();
      StringBuilder Output = new();
      // The IndexOf check stops repeated renders from adding no-datatable twice, since
      // AdditionalStyles keeps its entries between calls.
      if( DoNotAutomaticallyInitialiseDatatable && AdditionalStyles.IndexOf( "no-datatable" ) == -1 )
        AdditionalStyles.Add( "no-datatable" );
      string AdditionalStyle = string.Join( " ", AdditionalStyles );
      // For example, NoSortColumns {0, 4} gives data-no-sort-columns="0,4", and an empty list
      // gives an empty attribute.
      string NoSortColumn = string.Join( ",", NoSortColumns.Select( C => C.ToString() ) );
      Output.AppendLine( "<table " + ( string.IsNullOrWhiteSpace( TableId ) ? "" : "id=\"" + TableId + "\"" ) + " class=\"table table-stripped table-hover full-width " + AdditionalStyle + "\" data-no-sort-columns=\"" + NoSortColumn + "\">" );
      Output.AppendLine( "<thead>" );
      Output.AppendLine( "<tr>" );
      Output.AppendLine( string.Join( "", Columns.Select( C => "<th>" + GetTitle( C ) + "</th>" ) ) );
      Output.AppendLine( "</tr>" );
      Output.AppendLine( "</thead>" );
      Output.AppendLine( "<tbody>" );
      // With a null item set, only the header row and an empty body are written.
      if( DataItems != null )
        foreach( T Item in DataItems )
        {
          Output.AppendLine( "<tr>" );
          Output.AppendLine( string.Join( "", Columns.Select( C => "<td" + CentreAlign( C, Item ) + ">" + C.GetColumnValue( Item ) + "</td>" ) ) );
          Output.AppendLine( "</tr>" );
        }
      Output.AppendLine( "</tbody>" );
      Output.AppendLine( "</table>" );
      // The footer needs both non-blank text and DisplayFooter, which by default hides it when
      // there are no items.
      if( !string.IsNullOrWhiteSpace( TableFooter ) && DisplayFooter() )
      {
        Output.AppendLine( "<div class=\"clearfix mt-1 " + ( string.IsNullOrWhiteSpace( TableFooterStyle ) ? "" : TableFooterStyle ) + "\">" );
        Output.AppendLine( TableFooter ?? "" );
        Output.AppendLine( "</div>" );
      }
      return Output;
    }

    /// <summary>
    /// Puts the class on the td element itself, unlike the span wrapper used by
    /// GetTableDataForData.
    /// </summary>
    private string CentreAlign( ITableColumn<T> Column, T Item ) => Column.GetCentreAlign( Item ) ? " class=\"text-centre\"" : "";

    public IHtmlString RenderTable() => new HtmlString( InternalRenderTable().ToString() );

    /// <summary>
    /// Virtual so subclasses can choose when the footer shows, for example even when there are no
    /// rows.
    /// </summary>
    protected virtual bool DisplayFooter() => ( DataItems?.Count ?? 0 ) > 0;

    public override string ToString() => InternalRenderTable().ToString();

    public IDataItems<T> DataItems { get; set; }

    /// <summary>
    /// When set, rendering adds the no-datatable class to the table.
    /// </summary>
    protected bool DoNotAutomaticallyInitialiseDatatable { get; set; }

    protected string TableFooter { get; set; }
    protected string TableId { get; set; }

    public string TableName { get; set; }
  }
}
