// Stand-in for the maker's Data.Access provider loader. SQL Server cannot run here, so a
// "SqlServer" provider is stood in for by the MariaDB server at the same address.
using Data.Access.Interfaces;
using MySqlConnector;
using System;

namespace Data.Access.Factory
{
	public static class LoadDataAccessLibrary
	{
		/// <summary>Returns access to the database on "host[\instance][:port]" (the instance name is not used by MariaDB)</summary>
		public static IDataAccess LoadDataAccess(string Provider, string Server, string Username, string Password, string Database,
		                                         bool IntegratedSecurity, object Options, string LibraryFolder)
		{
			if (Provider != "SqlServer")
				throw new NotSupportedException($"No data access library for {Provider}");
			string[] hostAndPort = Server.Split(':');
			MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder
			{
				Server = hostAndPort[0].Split('\\')[0],
				UserID = Username,
				Password = Password,
				// SQL Server's master database is the server catalogue; MariaDB's is information_schema
				Database = Database == "master" ? "information_schema" : Database
			};
			if (hostAndPort.Length > 1)
				builder.Port = uint.Parse(hostAndPort[1]);
			return new MySqlDataAccess(builder.ConnectionString);
		}
	}
}
