using System;

namespace ApplicationCatalogue.Models.Attributes
{
	/// <summary>
	/// Defines the titles for each of the pages that is associated with a specific object.
	/// </summary>
	public class PageTitlesAttribute : Attribute
	{
		/// <summary>
		/// Empty, default constructor.
		/// </summary>
		public PageTitlesAttribute()
		{
		}
		/// <summary>
		/// Defines the titles for each of the pages that is associated with a specific object.
		/// </summary>
		/// <param name="Index">Index page title</param>
		/// <param name="View">View page title</param>
		/// <param name="Add">Add page title</param>
		/// <param name="Edit">Edit page title</param>
		public PageTitlesAttribute(string Index, string View, string Add, string Edit)
		{
			// The four titles are set once here and are read-only afterwards.
			this.Add = Add;
			this.Edit = Edit;
			this.Index = Index;
			this.View = View;
		}
		/// <summary>
		/// Add page title for the action.
		/// </summary>
		public string Add { get; }
		/// <summary>
		/// Edit page title for the action.
		/// </summary>
		public string Edit { get; }
		/// <summary>
		/// Index page title for the action.
		/// </summary>
		public string Index { get; }
		/// <summary>
		/// View page title for the action.
		/// </summary>
		public string View { get; }
	}
}
