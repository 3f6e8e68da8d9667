/*
 * Child node whose constructor presets Icon to a fixed database icon class.
 */
namespace ApplicationCatalogue.Models.Lists.ApplicationServerListItems;

public sealed class DatabaseChildItem: BaseListChildItem {
    public DatabaseChildItem() {
        Icon = "fa-solid fa-database";
    }
}
