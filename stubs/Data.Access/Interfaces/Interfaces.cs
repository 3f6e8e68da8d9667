// Stand-in for the maker's Data.Access library, which no registry serves: the interfaces that
// the application catalogue calls, written from its callers.
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Data.Access.Interfaces
{
	/// <summary>A record that can be copied, cloned and mapped from data</summary>
	public interface IDataItem
	{
		void Assign(IDataItem Source);
		IDataItem Clone();
		IEnumerable<PropertyInfo> GetProperties();
	}

	/// <summary>A collection of records</summary>
	public interface IDataItems
	{
	}

	/// <summary>A collection of records that creates its own items</summary>
	public interface IDataItems<T> : IDataItems, ICollection<T>
	{
		/// <summary>Creates an item, adds it to the collection and returns it</summary>
		T New();
		void AddRange(IEnumerable<T> Items);
	}

	/// <summary>A named value for a stored procedure or statement</summary>
	public interface IParameter
	{
		string ParameterName { get; }
		object Value { get; }
	}

	/// <summary>A set of parameters</summary>
	public interface IParameters : IEnumerable<IParameter>
	{
		void Add(IParameter Parameter);
		void AddRange(IEnumerable<IParameter> Parameters);
	}

	/// <summary>Access to a database</summary>
	public interface IDataAccess
	{
		void Connect();
		void Disconnect();
		DataSet ExecuteStoredProcedure(string ProcedureName, IParameters Parameters);
		DataSet ExecuteSqlStatement(string Sql, IParameters Parameters);
	}
}

namespace Data.Access.Interfaces.Generics
{
	/// <summary>A record with a key</summary>
	public interface IDataItem<TKey> : IDataItem
	{
		TKey Id { get; set; }
	}
}
