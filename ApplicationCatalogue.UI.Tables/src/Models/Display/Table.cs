/*
 * Holds a display table of header captions and rows; AddRow builds each row sized to the column
 * count given at construction, appends it to Rows and returns it so the caller can fill its cells.
 */
using System.Collections.Generic;
using Data.Access.Models;

namespace ApplicationCatalogue.UI.Tables.Models.Display;

public class Table
{
    private readonly int _columnCount;

    public Table(int RowCount, int ColumnCount)
    {
        HeaderCells = new List<string>(ColumnCount);
        Rows = new DataItems<TableRow>(RowCount);
        _columnCount = ColumnCount;
    }

    public TableRow AddRow()
    {
        var Row = new TableRow(_columnCount);
        Rows.Add(Row);

        return Row;
    }

    public List<string> HeaderCells { get; }
    public IList<int> NoSortColumns { get; set; }
    public DataItems<TableRow> Rows { get; }
}
