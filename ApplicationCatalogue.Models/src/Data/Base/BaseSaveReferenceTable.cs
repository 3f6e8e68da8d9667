/*
 * Subclass of the cloneable base that adds no members beyond the inherited Id.
 */
using ApplicationCatalogue.Models.Interfaces;

namespace ApplicationCatalogue.Models.Data.Base
{
	public class BaseSaveReferenceTable : BaseCloneable
	{
	}
}
