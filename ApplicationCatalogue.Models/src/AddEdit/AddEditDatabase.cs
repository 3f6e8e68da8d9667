/*
 * Database add/edit model that adds server fields to the data model; per the attributes' own
 * descriptions, DatabaseServerInstanceId is left out of updates and ServerId out of both adds and
 * updates.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data;
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditDatabase : Database
	{
		[IgnoreForUpdate]public int DatabaseServerInstanceId { get; set; }
		[IgnoreForAdd, IgnoreForUpdate]public int ServerId { get; set; }
	}
}
