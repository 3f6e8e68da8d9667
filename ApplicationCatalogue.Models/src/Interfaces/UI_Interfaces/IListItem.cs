/*
 * Per-row flags and a usage count that list items carry alongside their int id.
 */
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.Models.Interfaces.UI_Interfaces
{
    public interface IListItem : IDataItem<int>
    {
        bool CanDelete { get; set; }
        bool CanEdit { get; set; }
        bool SystemValue { get; set; }
        int UsageCount { get; set; }
    }
}
