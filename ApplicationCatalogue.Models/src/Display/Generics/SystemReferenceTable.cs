/*
 * Reference table whose values are typed as T, a BaseListItem, held in a collection created empty
 * at construction.
 */
using ApplicationCatalogue.Models.Data.Base;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.Generics;

public class SystemReferenceTable<T>: Display.SystemReferenceTable where T: BaseListItem {
    public DataItems<T> Values { get; } = new();
}
