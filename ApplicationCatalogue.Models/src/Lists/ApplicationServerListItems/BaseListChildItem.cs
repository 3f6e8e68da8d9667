/*
 * Base node for list trees of items under servers, with an optional icon, a name, a nullable
 * instance type and nested children. ChildItems is null unless a subclass or caller assigns it.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.Models.Lists.ApplicationServerListItems;

public class BaseListChildItem: BaseCloneable, IListChildItem {
    [OptionalValue]
    public string Icon { get; set; }

    public InstanceType? InstanceType { get; set; }
    public string Name { get; set; }
    [Ignore]
    public IDataItems<IListChildItem> ChildItems { get; set; }
}
