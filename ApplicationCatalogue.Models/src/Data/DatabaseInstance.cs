/*
 * Database instance model whose name defaults to "[Default]" and whose port defaults to the
 * library's SQL Server default. Databases is get-only, so a clone gets a new collection instead of
 * sharing it.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Utilities;
using Data.Access.Interfaces;
using Data.Access.Models;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Data
{
	public class DatabaseInstance : BaseCloneable, IDatabaseInstance
	{
		public string InstanceName { get; set; } = "[Default]";
		public IDataItems<IDatabase> Databases { get; } = new DataItems<IDatabase>(typeof(Lists.ListDatabase));
		public int InstancePort { get; set; } = DataModelsLibraryGlobalUtilities.DefaultSQLServerPort;
		[AllowHtml]public string Version { get; set; }
	}
}
