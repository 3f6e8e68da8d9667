/*
 * Base for model items: an integer Id plus copying by reflection. Clone builds a new instance of
 * the runtime type and calls Assign. Assign then copies each public property that has both a
 * getter and a setter, as listed by GetProperties.
 */
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ApplicationCatalogue.Models.Data.Base
{
	public abstract class BaseCloneable : IDataItem<int>
	{
		public int Id { get; set; }

		public virtual void Assign(IDataItem Source)
		{
			foreach (PropertyInfo P in GetProperties())
			{
				// True when the property's type can hold an IDataItems value (that type, a base
				// interface of it, or object); such properties keep their current value.
				if (P.PropertyType.IsAssignableFrom(typeof(IDataItems))) continue;

				// Each property is read from Source through this instance's PropertyInfo, so
				// Source must be an instance of the type declaring it, or GetValue throws.
				P.SetValue(this, P.GetValue(Source));
			}
		}
		public IDataItem Clone()
		{
			// The runtime type needs a public parameterless constructor, or Activator throws.
			IDataItem I = (IDataItem)Activator.CreateInstance(GetType());
			I.Assign(this);
			return I;
		}
		public IEnumerable<PropertyInfo> GetProperties() => GetType().GetProperties().Where(P => P.CanRead && P.CanWrite);
	}
}
