/*
 * Extensions that append the non-null values of one DataTable column to a list, and that join a
 * string list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ApplicationCatalogue.Models.Helpers;

public static class ListHelper {
    public static void AddItems(this List<string> ItemList, DataTable Table, string FieldName) {
        // Rows whose field holds DBNull are skipped, so the list gains one entry for each row with
        // a value.
        ItemList.AddRange(Table.AsEnumerable().Where((R) => R[FieldName] != System.DBNull.Value).Select((R) => R.Field<string>(FieldName)));
    }

    public static void AddItems<T>(this List<T> ItemList, DataTable Table, string FieldName) where T: struct {
        ItemList.AddRange(Table.AsEnumerable().Where((R) => R[FieldName] != System.DBNull.Value).Select((R) => R.Field<T>(FieldName)));
    }

    /// <summary>
    /// The default separator is one space, so "a" and "b" join to "a b"; an empty list gives an
    /// empty string.
    /// </summary>
    public static string Join(this List<string> Items, string Separator = " ") => string.Join(Separator, Items);
}
