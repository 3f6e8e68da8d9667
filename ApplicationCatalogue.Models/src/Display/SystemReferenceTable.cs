/*
 * Describes a reference table as an int-keyed item, with a title, a description and whether its
 * values may be deleted.
 */
using Data.Access.Decorators;
using Data.Access.Models.Generics;

namespace ApplicationCatalogue.Models.Display;

public class SystemReferenceTable: DataItem<int> {
    public bool CanDeleteValues { get; set; }

    public string ReferenceTableDescription { get; set; }

    public string Title { get; set; }
}
