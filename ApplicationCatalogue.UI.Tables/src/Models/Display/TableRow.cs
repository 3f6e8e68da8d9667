/*
 * A display row that keeps its rendered cell strings, pre-sized to the column count, alongside an
 * item id and the data item it refers to.
 */
using System.Collections.Generic;
using Data.Access.Interfaces.Generics;
using Data.Access.Models;

namespace ApplicationCatalogue.UI.Tables.Models.Display;

public class TableRow : DataItem
{
    public TableRow(int ColumnCount)
    {
        Cells = new List<string>(ColumnCount);
    }

    public int ItemId { get; set; }
    public IDataItem<int> Item { get; set; }
    public List<string> Cells { get; }
}
