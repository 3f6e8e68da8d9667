/*
 * Holds one stored procedure name for each data operation, from create through update, as plain
 * settable strings.
 */
namespace ApplicationCatalogue.DataAccess.Models.Logs {
    internal class DebugLogProcedureNames {
        public string CreateItem { get; set; }
        public string DeleteItem { get; set; }
        public string RetrieveAll { get; set; }
        public string RetrieveItem { get; set; }
        public string RetrieveItemForEdit { get; set; }
        public string UpdateProcedureName { get; set; }
    }
}
