/*
 * Database record model: name, environment, replication and existence flags, plus the inherited Id
 * and Notes.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Data
{
	public class Database : BaseItemWithNotes, IDatabase
	{
		public bool DatabaseExists { get; set; }
		public string DatabaseName { get; set; }
		public InstanceType InstanceType { get; set; }
		public bool IsReplicated { get; set; }
	}
}
