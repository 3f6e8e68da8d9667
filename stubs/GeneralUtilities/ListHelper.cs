// Stand-in for the maker's GeneralUtilities library: the one extension method the UI tables call.
using System;
using System.Collections.Generic;

namespace GeneralUtilities.Helpers
{
	public static class ListHelper
	{
		/// <summary>Removes every item for which the predicate is true</summary>
		public static void RemoveItem<T>(this List<T> Items, Predicate<T> Match) => Items.RemoveAll(Match);
	}
}
