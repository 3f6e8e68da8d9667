/*
 * Server list row that adds a never-null collection of database instances, given
 * typeof(ListDatabaseInstance).
 */
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Lists;

public class ListDatabaseServer: ListServer {
    public IDataItems<IDatabaseInstance> Instances { get; } = new DataItems<IDatabaseInstance>(typeof(ListDatabaseInstance));
}
