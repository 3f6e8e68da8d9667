/*
 * Solution add/edit model with name, source control and notes; AllowHtml lets Notes accept HTML
 * markup past MVC request validation.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.AddEdit
{
	public class AddEditSolution : BaseCloneable, ISolution
	{
		public string SolutionName { get; set; }
		public string SourceControl { get; set; }
		[System.Web.Mvc.AllowHtml]public string Notes { get; set; }
	}
}
