/*
 * Server display model that adds a getter-only Instances collection. The collection is created at
 * construction and given typeof(DatabaseInstance), so it is never null.
 */
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.DatabaseServer;

public class DisplayDatabaseServer : BaseDisplayServer {
    public IDataItems<IDatabaseInstance> Instances { get; } = new DataItems<IDatabaseInstance>(typeof(DatabaseInstance));
}
