/*
 * Database model extended with its server instance id and server id, tagged with
 * RetrieveDatabaseForEdit as the stored procedure name for retrieving an item for edit.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data;

namespace ApplicationCatalogue.Models.Display;

[StoredProcedureNames(RetrieveItemForEdit = "RetrieveDatabaseForEdit")]
public class DisplayDatabase : Database {
    public int DatabaseServerInstanceId { get; set; }
    public int ServerId { get; set; }
}
