using System;

namespace ApplicationCatalogue.Models.Attributes
{
	/// <summary>
	/// Defines the names of the stored procedure used for different commands.
	/// </summary>
	public class StoredProcedureNamesAttribute : Attribute
	{
		/// <summary>
		/// Name of the stored procedure used to create an item.
		/// </summary>
		public string CreateItem { get; set; }
		/// <summary>
		/// Name of the stored procedure used to delete an item.
		/// </summary>
		public string DeleteItem { get; set; }
		/// <summary>
		/// Name of the stored procedure used to retrieve all items.
		/// </summary>
		public string RetrieveAll { get; set; }
		/// <summary>
		/// Name of the stored procedure used to retrieve a single item.
		/// </summary>
		public string RetrieveItem { get; set; }
		/// <summary>
		/// Name of the stored procedure used to retrieve a single item for editing.
		/// </summary>
		public string RetrieveItemForEdit { get; set; }
		/// <summary>
		/// Name of the stored procedure used to update an item.
		/// </summary>
		public string UpdateItem { get; set; }
	}
}
