/*
 * Database instance record extended with the id and name of its server.
 */
using ApplicationCatalogue.Models.Data;

namespace ApplicationCatalogue.Models.Display.DatabaseServer;

public class DisplayDatabaseInstance: DatabaseInstance {
    public int ServerId { get; set; }
    public string ServerName { get; set; }
}
