/*
 * List row for a database instance, with a version, an instance name (alternative field name
 * ServerInstance) and a getter-only Databases collection given typeof(ListDatabase).
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

public class ListDatabaseInstance: BaseListItem, IDatabaseInstance {
    public IDataItems<IDatabase> Databases { get; } = new DataItems<IDatabase>(typeof(ListDatabase));
    [AlternativeFieldName("ServerInstance")]
    public string InstanceName { get; set; }
    public string Version { get; set; }
}
