/*
 * Input for a database import: a ServerId and the connection details.
 */
namespace ApplicationCatalogue.Models.Data
{
    public class DatabaseImportSettings
    {
        public int ServerId { get; set; }
        public ImportConnectionInformation ConnectionInformation { get; set; }
    }
}
