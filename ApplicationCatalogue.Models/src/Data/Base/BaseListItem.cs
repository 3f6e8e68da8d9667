/*
 * List-row base with edit and delete permissions, a system-value flag and a usage count.
 */
using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
using Data.Access.Decorators;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseListItem : BaseCloneable, IListItem
	{
		bool? _canDelete;
		/// <summary>
		/// An explicitly set value wins; until one is set, deleting is allowed only when UsageCount
		/// is 0, so a count of 2 reads false.
		/// </summary>
		[Ignore]public bool CanDelete { get => _canDelete ?? UsageCount == 0; set => _canDelete = value; }
		[OptionalValue]public bool CanEdit { get; set; } = true;
		[OptionalValue]public bool SystemValue { get; set; } = false;
		[OptionalValue]public int UsageCount { get; set; }
	}
}
