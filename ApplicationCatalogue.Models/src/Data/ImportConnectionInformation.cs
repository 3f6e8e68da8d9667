/*
 * Connection details for a database import: instance name and id, port, username, password and a
 * DeleteMissingDatabases flag.
 */
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Data
{
	public class ImportConnectionInformation
	{
		public bool DeleteMissingDatabases { get; set; }
		public int InstanceId { get; set; }
		public string Instance { get; set; }
		public string Password { get; set; }
		public int Port { get; set; }
		public string Username { get; set; }
	}
}
