/*
 * Stores a value under Key, using the indexer when FindKey matches any existing key and Add
 * otherwise. Add throws if Key is already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApplicationCatalogue.DataAccess.Helpers {
    public static class DictionaryHelper {

        public static void AddItem<TKey, TValue>(this Dictionary<TKey, TValue> Dictionary, TKey Key, TValue Value, Func<TKey, bool> FindKey) {
            if (Dictionary.Keys.Any(FindKey)) {
                Dictionary[Key] = Value;
            } else {
                Dictionary.Add(Key, Value);
            }
        }

    }
}
