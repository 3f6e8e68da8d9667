/*
 * Database instance edit model that also carries a ServerId.
 */
using System.Web.Mvc;
using ApplicationCatalogue.Models.Data;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditDatabaseInstance : DatabaseInstance
	{
		public int ServerId { get; set; }
	}
}
