/*
 * Describes one table column: a heading, a function that produces the title from the row set, a
 * function that produces a row's cell value, and a centre-alignment rule that can vary per row.
 */
using System;
using System.Collections.Generic;

using ApplicationCatalogue.UI.Tables.Interfaces;

using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.UI.Tables.Models
{
    public class TableColumn<T> : ITableColumn<T> where T:IDataItem<int>
    {
        public TableColumn() 
        {
            // The default lambda reads CentreAlign when it is called, not when the column is
            // constructed, so setting CentreAlign later still takes effect unless GetCentreAlign
            // is replaced.
            GetCentreAlign = (T I) => this.CentreAlign;
        }

        //--------------------------------------------------

        public bool CentreAlign { get; set; }

        public Func<T, bool> GetCentreAlign { get; set; }

        public string ColumnHeading { get; set; }

        public Func<IEnumerable<T>, string> GetColumnTitle { get; set; }

        public Func<T, string> GetColumnValue { get; set; }

        //--------------------------------------------------
    }
}
