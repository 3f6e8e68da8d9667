/*
 * Pairs a server name with its instances as DisplayDatabaseInstance items, in a collection created
 * empty at construction that cannot be replaced.
 */
using ApplicationCatalogue.Models.Data.Base;
using Data.Access.Interfaces;
using Data.Access.Models;

namespace ApplicationCatalogue.Models.Display.DatabaseServer;

public class DisplayDatabaseServerDatabases: BaseCloneable {
    public string ServerName { get; set; }
    public IDataItems<DisplayDatabaseInstance> Instances { get; } = new DataItems<DisplayDatabaseInstance>();
}
