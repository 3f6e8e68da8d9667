// Stand-in for the maker's Data.Access library: maps data rows onto records by column name,
// written from its callers.
using Data.Access.Decorators;
using Data.Access.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Data.Access.Helpers
{
	public static class DataItemHelper
	{
		/// <summary>Fills the item from the first row of the table; an empty table leaves it as it is</summary>
		public static void PopulateProperties(this IDataItem Item, DataTable Table)
		{
			if (Table.Rows.Count > 0)
				PopulateProperties(Item, Table.Rows[0]);
		}

		/// <summary>
		///     Fills each read/write property from the column of its name or of its alternative name.
		///     A missing column is an error unless the property is optional.
		/// </summary>
		public static void PopulateProperties(this IDataItem Item, DataRow Row)
		{
			Type itemType = Item.GetType();
			string[] ignored = itemType.GetCustomAttributes<IgnorePropertiesAttribute>(true).SelectMany(A => A.PropertyNames).ToArray();
			string[] patterns = itemType.GetCustomAttributes<IgnorePropertiesRegexAttribute>(true).Select(A => A.Pattern).ToArray();
			DataColumnCollection columns = Row.Table.Columns;
			foreach (PropertyInfo property in Item.GetProperties())
			{
				if (property.IsDefined(typeof(IgnoreAttribute), true) || ignored.Contains(property.Name) ||
				    patterns.Any(P => Regex.IsMatch(property.Name, P)))
					continue;
				string[] names = property.GetCustomAttribute<AlternativeFieldNameAttribute>(true)?.AlternativeFieldNames ?? new[] { property.Name };
				string column = names.FirstOrDefault(columns.Contains);
				if (column == null)
				{
					if (property.IsDefined(typeof(OptionalValueAttribute), true))
						continue;
					throw new ArgumentException($"The data has no column {string.Join(" or ", names)} for {itemType.Name}.{property.Name}");
				}

				property.SetValue(Item, ConvertValue(Row[column], property.PropertyType));
			}
		}

		private static object ConvertValue(object Value, Type TargetType)
		{
			Type type = Nullable.GetUnderlyingType(TargetType) ?? TargetType;
			if (Value == null || Value == DBNull.Value)
				return TargetType.IsValueType && type == TargetType ? Activator.CreateInstance(TargetType) : null;
			if (type.IsInstanceOfType(Value))
				return Value;
			if (type.IsEnum)
				return Value is string name ? Enum.Parse(type, name) : Enum.ToObject(type, Convert.ToInt64(Value));
			if (type == typeof(Guid))
				return Value is byte[] bytes ? new Guid(bytes) : Guid.Parse(Value.ToString());
			return Convert.ChangeType(Value, type);
		}
	}

	public static class DataItemsHelper
	{
		/// <summary>Adds one item per row of the table</summary>
		public static void PopulateItems<T>(this IDataItems<T> Items, DataTable Table) where T : IDataItem
		{
			PopulateItems(Items, Table.AsEnumerable());
		}

		/// <summary>Adds one item per row of the table for which the filter is true</summary>
		public static void PopulateItems<T>(this IDataItems<T> Items, DataTable Table, Func<DataRow, bool> Filter) where T : IDataItem
		{
			PopulateItems(Items, Table.AsEnumerable().Where(Filter));
		}

		/// <summary>Adds one item per row; with no rows, a null collection is left alone</summary>
		public static void PopulateItems<T>(this IDataItems<T> Items, IEnumerable<DataRow> Rows) where T : IDataItem
		{
			foreach (DataRow row in Rows)
				Items.New().PopulateProperties(row);
		}
	}
}
