/*
 * Generic create, read, update and delete contract for one kind of item. Separate type parameters
 * cover the add/update model, list rows, the detail view and the edit view, and each must be an
 * IDataItem.
 */
using Data.Access.Interfaces;
using Data.Access.Models;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
using ApplicationCatalogue.Models.Data;

namespace ApplicationCatalogue.Models.Interfaces
{
    public interface IAccessData<TAddEditItem, TListItem, TDisplayItem, TEditItem>
        where TAddEditItem : IDataItem
        where TListItem : IDataItem
        where TDisplayItem : IDataItem
        where TEditItem : IDataItem
    {
        void AddItem(TAddEditItem Item, UserSession UserSession);
        /// <summary>
        /// Unlike AddItem and UpdateItem, deletion takes no session and returns a result object
        /// instead of void.
        /// </summary>
        DeleteActionResult DeleteItem(int Id);
        TDisplayItem RetrieveItem(int Id);
        TDisplayItem RetrieveItem(params IParameter[] Parameters);
        TEditItem RetrieveItemForEdit(int Id);
        DataItems<TListItem> RetrieveItems();
        DataItems<TListItem> RetrieveItems(int ParentItemId);
        void UpdateItem(TAddEditItem Item, UserSession UserSession);
    }
}
