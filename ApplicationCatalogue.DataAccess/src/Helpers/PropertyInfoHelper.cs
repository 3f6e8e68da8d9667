/*
 * Tests attributes by exact type equality, so an attribute derived from T does not count as a
 * match.
 */
using System;
using System.Reflection;

namespace ApplicationCatalogue.DataAccess.Helpers {
    public static class PropertyInfoHelper {
        public static bool HasAttribute<T>(this PropertyInfo Property) where T : Attribute {
            foreach (Attribute attr in Property.GetCustomAttributes()) {
                if (attr.GetType() == typeof(T)) return true;
            }
            return false;
        }
    }
}
