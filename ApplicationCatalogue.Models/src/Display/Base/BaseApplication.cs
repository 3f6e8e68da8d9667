/*
 * Abstract application model that finds its per-environment server lists by reflection. For an
 * InstanceType, it looks on the runtime type for a readable, writable property named
 * RequiredServers plus that value's name, ignoring case. None is declared here. SkipTab and
 * PopulateServerList throw when no property matches, while GetServerList returns null.
 */
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Helpers;
using Data.Access.Interfaces;
using Data.Access.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ApplicationCatalogue.Models.Display.Base
{
	public abstract class BaseApplication : BaseCloneable, IApplication
	{
		public bool Active { get; set; }
		public string ApplicationName { get; set; }
		public bool CustomerFacing { get; set; }
		public string Description { get; set; }
		public string Notes { get; set; }
		public string SolutionName { get; set; }
		public string SourceControl { get; set; }
		public DateTime? SupportEndDate { get; set; }

		/// <summary>
		/// Example: InstanceType.UAT matches a property named RequiredServersUAT or
		/// requiredserversuat.
		/// </summary>
		private bool ComparePropertyName(PropertyInfo PropertyInfo, InstanceType InstanceType) => string.Compare(PropertyInfo.Name, $"RequiredServers{InstanceType}", StringComparison.OrdinalIgnoreCase) == 0;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private PropertyInfo GetServerListProperty(InstanceType InstanceType)
		{
			PropertyInfo Result = GetProperties().FirstOrDefault(P => ComparePropertyName(P, InstanceType));

			if (Result is null)
				throw new ArgumentException($"Unable to find matching {InstanceType} server list");

			return Result;
		}
		/// <summary>
		/// True when the matching list property currently holds null; throws ArgumentException if
		/// the runtime type has no such property.
		/// </summary>
		public bool SkipTab(InstanceType InstanceType) => GetServerListProperty(InstanceType).GetValue(this) is null;
		public IDataItems<Lists.ListApplicationServer> PopulateServerList(InstanceType InstanceType, IEnumerable<System.Data.DataRow> Entries)
		{
			PropertyInfo SourceProperty = GetServerListProperty(InstanceType);

			// The cast throws InvalidCastException if the matched property does not hold this list
			// type.
			IDataItems<Lists.ListApplicationServer> Result = (IDataItems<Lists.ListApplicationServer>)SourceProperty.GetValue(this);
			// Entries is enumerated here only when the list is null. With no entries, a null
			// property stays null, and that null goes to PopulateItems and is returned.
			if (Result is null && Entries.Any())
			{
				Result = new DataItems<Lists.ListApplicationServer>();
				SourceProperty.SetValue(this, Result);
			}

			DataItemsHelper.PopulateItems(Result, Entries);
			return Result;
		}
		/// <summary>
		/// Same lookup as GetServerListProperty, but returns null instead of throwing when nothing
		/// matches, and also when the property holds null.
		/// </summary>
		public IDataItems<Lists.ListApplicationServer> GetServerList(InstanceType InstanceType) => (IDataItems<Lists.ListApplicationServer>)GetProperties().FirstOrDefault(P => ComparePropertyName(P, InstanceType))?.GetValue(this);
	}
}
