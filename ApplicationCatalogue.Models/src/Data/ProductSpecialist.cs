/*
 * Contact model: name, email, contractor and left-company flags, optional username and password,
 * and a User flag tagged with the field name IsUser. The primary-contact flag and both contact
 * counts carry both ignore attributes. By those attributes' descriptions, they are therefore left
 * out of adds and updates.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Data
{
	public class ProductSpecialist : BaseCloneable, IProductSpecialist
	{
		public string ContactName { get; set; }
		[System.ComponentModel.DataAnnotations.EmailAddress]public string EmailAddress { get; set; }
		public bool ExternalContractor { get; set; }
		public bool LeftCompany { get; set; }
		[OptionalValue]public string Password { get; set; }
		[IgnoreForUpdate, IgnoreForAdd]
		[OptionalValue]public bool PrimaryContact { get; set; }
		[IgnoreForUpdate, IgnoreForAdd]
		[OptionalValue]public int PrimaryContactCount { get; set; }
		[IgnoreForUpdate, IgnoreForAdd]
		[OptionalValue]public int SecondaryContactCount { get; set; }
		[AlternativeFieldName("IsUser")]public bool User { get; set; }
		[OptionalValue]public string Username { get; set; }
	}
}
