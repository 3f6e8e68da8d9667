// Stand-in for the maker's Data.Access library: an IDataAccess that hands on to MySqlConnector
// against MariaDB, the database this project runs on here.
using Data.Access.Interfaces;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;

namespace Data.Access.Factory
{
	public class MySqlDataAccess : IDataAccess
	{
		private readonly MySqlConnection _connection;

		public MySqlDataAccess(string ConnectionString)
		{
			_connection = new MySqlConnection(ConnectionString);
		}

		public void Connect()
		{
			if (_connection.State != ConnectionState.Open)
				_connection.Open();
		}

		public void Disconnect() => _connection.Close();

		/// <summary>Calls a procedure ("Schema.Name" calls Name in database Schema); one table per result set</summary>
		public DataSet ExecuteStoredProcedure(string ProcedureName, IParameters Parameters)
		{
			return Execute(ProcedureName, CommandType.StoredProcedure, Parameters);
		}

		public DataSet ExecuteSqlStatement(string Sql, IParameters Parameters) => Execute(Sql, CommandType.Text, Parameters);

		private DataSet Execute(string Text, CommandType Type, IParameters Parameters)
		{
			using MySqlCommand command = new MySqlCommand(Text, _connection) { CommandType = Type };
			if (Type == CommandType.StoredProcedure)
			{
				// MariaDB needs every declared parameter: those not given are NULL, and given ones
				// the procedure does not declare are left out
				MySqlCommandBuilder.DeriveParameters(command);
				foreach (MySqlParameter declared in command.Parameters)
					declared.Value = DBNull.Value;
				foreach (IParameter parameter in Parameters ?? Enumerable.Empty<IParameter>())
				{
					int index = command.Parameters.IndexOf(parameter.ParameterName);
					if (index >= 0)
						command.Parameters[index].Value = ToDbValue(parameter.Value);
				}
			}
			else
			{
				foreach (IParameter parameter in Parameters ?? Enumerable.Empty<IParameter>())
					command.Parameters.AddWithValue(parameter.ParameterName, ToDbValue(parameter.Value));
			}
			DataSet result = new DataSet();
			using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
				adapter.Fill(result);
			return result;
		}

		/// <summary>MariaDB has no table-valued parameters: a table goes as JSON text, an enum as its number</summary>
		private static object ToDbValue(object Value) => Value switch
		{
			null => DBNull.Value,
			DataTable table => JsonConvert.SerializeObject(table),
			Enum e => Convert.ToInt32(e),
			_ => Value
		};
	}
}
