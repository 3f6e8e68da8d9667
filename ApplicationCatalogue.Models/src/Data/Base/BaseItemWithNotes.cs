/*
 * Base that adds a Notes field, marked OptionalValue and accepting HTML, to the cloneable Id
 * model.
 */
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseItemWithNotes : BaseCloneable
	{
		[System.Web.Mvc.AllowHtml][OptionalValue]public string Notes { get; set; }
	}
}
