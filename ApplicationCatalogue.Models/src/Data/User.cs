/*
 * User model with contact details, contractor and left-company flags, lockout state, a nullable
 * LastLogin and a UserRights value. Unlike the product specialist model, it has no password field.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using System;

namespace ApplicationCatalogue.Models.Data
{
	public class User : BaseCloneable
	{
		public string ContactName { get; set; }
		[System.ComponentModel.DataAnnotations.EmailAddress]public string EmailAddress { get; set; }
		public bool ExternalContractor { get; set; }
		public bool LeftCompany { get; set; }
		public DateTime? LastLogin { get; set; }
		public bool LockedOut { get; set; }
		public string Username { get; set; }
        public UserRights UserRights { get; set; }
	}
}
