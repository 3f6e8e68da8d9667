/*
 * Login model holding a password and a lockout flag on top of the inherited Id.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Data
{
	public class LogUserIn : BaseCloneable, ILogUserIn
	{
		public string Password { get; set; }
		public bool LockedOut { get; set; }
	}
}
