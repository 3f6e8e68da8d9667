/*
 * Describes one table column: a fixed or per-item centre-alignment flag, a heading or a heading
 * computed from all rows, and a per-row cell value.
 */
using Data.Access.Interfaces.Generics;
using System;
using System.Collections.Generic;

namespace ApplicationCatalogue.UI.Tables.Interfaces
{
  public interface ITableColumn<T>
    where T : IDataItem<int>
  {
    bool CentreAlign { get; set; }

    Func<T, bool> GetCentreAlign { get; set; }

    string ColumnHeading { get; set; }

    Func<IEnumerable<T>, string> GetColumnTitle { set; get; }

    Func<T, string> GetColumnValue { set; get; }
  }
}
