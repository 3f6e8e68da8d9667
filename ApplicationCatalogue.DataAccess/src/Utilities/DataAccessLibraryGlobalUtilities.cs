/*
 * Holds shared constants for the data access library: two column names and two result table
 * indexes.
 */
namespace ApplicationCatalogue.DataAccess.Utilities
{
	public static class DataAccessLibraryGlobalUtilities
	{
		public const string RecordId = "RecordId";
		public const string RecordIdCount = "RecordIdCount";
		/// <summary>
		/// These indexes hold the same values as TableServerDetails and TableServerIPDetails in the
		/// generic base.
		/// </summary>
		public const int TableIndexServerDetails = 0;
		public const int TableIndexIPAddresses = 1;
	}
}
