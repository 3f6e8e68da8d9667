// Stand-in for the maker's Data.Access library: collections, records and parameters, written
// from their callers.
using Data.Access.Interfaces;
using Data.Access.Interfaces.Generics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Data.Access.Models
{
	/// <summary>A list of records; items it creates are of ItemType, or of T when none is given</summary>
	public class DataItems<T> : List<T>, IDataItems<T>
	{
		private readonly Type _itemType = typeof(T);

		public DataItems()
		{
		}

		public DataItems(int Capacity) : base(Capacity)
		{
		}

		public DataItems(Type ItemType)
		{
			_itemType = ItemType;
		}

		public T New()
		{
			T item = (T)Activator.CreateInstance(_itemType);
			Add(item);
			return item;
		}
	}

	/// <summary>A record whose members are copied by reflection</summary>
	public class DataItem : IDataItem
	{
		public virtual void Assign(IDataItem Source)
		{
			foreach (PropertyInfo P in GetProperties())
				P.SetValue(this, P.GetValue(Source));
		}

		public IDataItem Clone()
		{
			IDataItem item = (IDataItem)Activator.CreateInstance(GetType());
			item.Assign(this);
			return item;
		}

		public IEnumerable<PropertyInfo> GetProperties() => GetType().GetProperties().Where(P => P.CanRead && P.CanWrite);
	}

	public class Parameter : IParameter
	{
		public Parameter(string ParameterName, object Value)
		{
			this.ParameterName = ParameterName;
			this.Value = Value;
		}

		public string ParameterName { get; }
		public object Value { get; }
	}

	public class Parameters : IParameters
	{
		private readonly List<IParameter> _parameters = new List<IParameter>();

		public Parameters()
		{
		}

		public Parameters(IEnumerable<IParameter> Parameters)
		{
			if (Parameters != null)
				AddRange(Parameters);
		}

		public void Add(IParameter Parameter) => _parameters.Add(Parameter);

		public void AddRange(IEnumerable<IParameter> Parameters) => _parameters.AddRange(Parameters);

		public IEnumerator<IParameter> GetEnumerator() => _parameters.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace Data.Access.Models.Generics
{
	/// <summary>A record with a key</summary>
	public class DataItem<TKey> : DataItem, IDataItem<TKey>
	{
		public TKey Id { get; set; }
	}
}
