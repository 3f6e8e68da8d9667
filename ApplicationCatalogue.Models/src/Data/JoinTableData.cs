/*
 * Subclass of the cloneable base that adds no members beyond the inherited Id.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Data
{
	public class JoinTableData : BaseCloneable
	{
	}
}
