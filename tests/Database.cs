using Data.Access.Factory;
using Data.Access.Interfaces;
using MySqlConnector;
using System;

namespace ApplicationCatalogue.Tests
{
	/// <summary>The private MariaDB that the README's test command starts; the connection comes from CATALOGUE_CONNECTION</summary>
	internal static class Database
	{
		public static readonly string ConnectionString = Environment.GetEnvironmentVariable("CATALOGUE_CONNECTION") ??
		                                                 "Server=127.0.0.1;Port=3407;User ID=catalogue;Password=catalogue;Database=ApplicationCatalogue";

		public static IDataAccess Access() => new MySqlDataAccess(ConnectionString);

		/// <summary>Runs SQL with @p0, @p1... parameters and returns the first column of the first row</summary>
		public static object Scalar(string Sql, params object[] Values)
		{
			using MySqlConnection connection = new MySqlConnection(ConnectionString);
			connection.Open();
			using MySqlCommand command = new MySqlCommand(Sql, connection);
			for (int i = 0; i < Values.Length; i++)
				command.Parameters.AddWithValue($"@p{i}", Values[i]);
			return command.ExecuteScalar();
		}

		/// <summary>Inserts a row and returns its new id</summary>
		public static int Insert(string Sql, params object[] Values) => Convert.ToInt32(Scalar(Sql + "; SELECT LAST_INSERT_ID()", Values));

		/// <summary>A name no other test uses</summary>
		public static string Unique(string Prefix) => $"{Prefix}-{Guid.NewGuid():N}".Substring(0, Prefix.Length + 13);
	}
}
