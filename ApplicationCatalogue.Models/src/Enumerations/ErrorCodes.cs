/*
 * Enumerations for data tables and error codes. The EnumValueDisplay names give the error codes
 * their display text, which the delete Success result reads. Success has no display attribute.
 * NotFound is 404, the HTTP not-found status, instead of the next number.
 */
using MVC.Utilities.Attributes;

namespace ApplicationCatalogue.Models.Enumerations
{
	public enum DataTables
	{
		Application = 1,
		ApplicationContact = 2,
		Databases = 3
	}

	public enum ErrorCode
	{
		Success = 0,
		[EnumValueDisplay(Name = "Child record exists")]ChildRecordsExist = 1,
		[EnumValueDisplay(Name = "Unable to delete values")]UnableToDeleteValues = 2,
		[EnumValueDisplay(Name = "Reference table value already exists")]ReferenceTableValueAlreadyExists = 3,
		[EnumValueDisplay(Name = "Internal server error")]InternalServerError = 4,
		[EnumValueDisplay(Name = "Invalid Username or Password")]InvalidUsernameOrPassword = 5,
		[EnumValueDisplay(Name = "Record Not Found")]NotFound = 404
	}
}
