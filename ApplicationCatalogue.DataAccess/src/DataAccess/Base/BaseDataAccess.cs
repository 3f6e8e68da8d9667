namespace ApplicationCatalogue.DataAccess.DataAccess.Base
{
	using ApplicationCatalogue.DataAccess.Helpers;
	using ApplicationCatalogue.Models.Attributes;
	using ApplicationCatalogue.Models.Data;
	using ApplicationCatalogue.Models.Display;
	using ApplicationCatalogue.Models.Display.Base;
	using ApplicationCatalogue.Models.Enumerations;
	using ApplicationCatalogue.Models.Interfaces;
	using Data.Access.Decorators;
	using Data.Access.Interfaces;
	using Data.Access.Models;
	using Newtonsoft.Json;
	using NLog;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Text.RegularExpressions;

	/// <summary>
	///     Contains methods to access the database
	/// </summary>
	public class BaseDataAccess
	{
		#region Fields

		/// <summary>
		///     The data access object to access the database
		/// </summary>
		private readonly IDataAccess _dataAccess;

		/// <summary>
		///     The parameter name to use for the Id field
		/// </summary>
		protected const string ParameterItemId = "@Id";

		/// <summary>
		///     The parameter name to use for the Session Id field
		/// </summary>
		protected const string ParameterSessionId = "@SessionId";

		/// <summary>
		///     The column name for the ID column in the database
		/// </summary>
		protected const string FieldId = "Id";

		/// <summary>
		///     The name of the Error Code field
		/// </summary>
		protected const string FieldNameErrorCode = "Id";

		/// <summary>
		///     The name of the Error Message field
		/// </summary>
		protected const string FieldNameErrorMessage = "ErrorMessage";

		/// <summary>
		///     The name of the Error Text field
		/// </summary>
		protected const string FieldNameErrorText = "ErrorCodeText";

		/// <summary>
		///     The name of the Id field
		/// </summary>
		protected const string FieldNameItemId = "ItemId";

		/// <summary>
		///     Information about the user who is making the updates
		/// </summary>
		protected UserSession Session;

		/// <summary>
		///     The logger used to record debug information and errors
		/// </summary>
		protected Logger Logger;

		#endregion

		#region Constructors

		/// <summary>
		///     Creates a data objecy
		/// </summary>
		/// <param name="DataAccess">An object to use to access the database</param>
		protected BaseDataAccess(IDataAccess DataAccess)
		{
			// Logger is left null here; the generic subclass assigns it, and
			// ExecuteStoredProcedure and GetParameters read it without a null check, so other
			// subclasses must set it before calling them.
			_dataAccess = DataAccess;
		}

		#endregion

		#region Methods

		/// <summary>
		///     Executes a stored procedure and returns the result
		/// </summary>
		/// <param name="ProcedureName">The procedure to be executed</param>
		/// <param name="Parameters">Any parameters to be supplied</param>
		/// <returns>The data object that contains the data returned by the procedure</returns>
		protected DataSet ExecuteStoredProcedure(string ProcedureName, params IParameter[] Parameters)
		{
			return ExecuteStoredProcedure(ProcedureName, new Parameters(Parameters));
		}

		/// <summary>
		///     Executes a stored procedure and returns the result
		/// </summary>
		/// <param name="ProcedureName">The procedure to be executed</param>
		/// <param name="Parameters">Any parameters to be supplied</param>
		/// <returns>The data object that contains the data returned by the procedure</returns>
		protected DataSet ExecuteStoredProcedure(string ProcedureName, IParameters Parameters)
		{
			// The connection is opened per call and always closed in the finally block, so no
			// connection outlives a single procedure call, even when it throws.
			_dataAccess.Connect();
			try
			{
				// Building the parameter list is skipped entirely unless debug logging is on and
				// parameters were supplied; a null parameter set is passed through to the
				// procedure as is.
				if (Logger.IsDebugEnabled && Parameters != null)
				{
					List<string> parms = new List<string>();
					foreach (IParameter P in Parameters)
					{
						// Each value is rendered as a JSON-like fragment. DataTable values are not
						// expanded, and any other non-null type is logged only by its type name,
						// so a Guid logs as "Guid".
						var param = P.Value switch
						{
							string S => $"\"{S}\"",
							int i => $"{i}",
							DateTime date => $"\"{date:dd/MM/yyyy hh:mm}\"",
							bool b => b ? "true" : "false",
							DataTable => "\"[Data Table]\"",
							Enum e => $"\"{Enum.GetName(e.GetType(), e)}\"",
							_ => (P.Value ?? DBNull.Value) != DBNull.Value ? $"\"{P.Value.GetType().Name}\"" : "null"
						};
						parms.Add($"\"{P.ParameterName}\" : {param}");
					}

					// Produces a line such as [ "@Id" : 5,"@Name" : "Web" ].
					Logger.Debug($"[{string.Join(",", parms)}]");
				}

				return _dataAccess.ExecuteStoredProcedure(ProcedureName, Parameters);
			}
			catch (Exception ex)
			{
				// The error is logged with the procedure name and rethrown unchanged, so callers
				// still see the original exception.
				LogError(ex, $"Error executing stored procedure {ProcedureName}");
				throw;
			}
			finally
			{
				_dataAccess.Disconnect();
			}
		}

		/// <summary>
		///     A filter to ensure the correct properties are supplied as parameters to stored procedures
		/// </summary>
		/// <param name="Property">The property to examine</param>
		/// <returns>Whether or not the property should be supplied as a parameter</returns>
		protected virtual bool FilterForAddParameters(PropertyInfo Property)
		{
			return !Property.HasAttribute<IgnoreForAddAttribute>() && !Property.HasAttribute<IgnoreAttribute>();
		}

		/// <summary>
		///     A filter to ensure the correct properties are supplied as parameters to stored procedures
		/// </summary>
		/// <param name="Property">The property to examine</param>
		/// <returns>Whether or not the property should be supplied as a parameter</returns>
		protected virtual bool FilterForUpdateParameters(PropertyInfo Property)
		{
			return !Property.HasAttribute<IgnoreForUpdateAttribute>() && !Property.HasAttribute<IgnoreAttribute>();
		}

		/// <summary>
		///     Converts the result of a stored procedure into an ActionResponse
		/// </summary>
		/// <param name="Data">The action objects properties to return to the calling code</param>
		/// <returns>The action response</returns>
		protected ActionResponse GetActionResponse(DataSet Data)
		{
			// Only the first row of the first table is read; a procedure that returns no rows
			// makes this throw. The error code column is named "Id", not "ErrorCode".
			var response = new ActionResponse
			{
				ErrorCode = Data.Tables[0].Rows[0].Field<ErrorCode>(FieldNameErrorCode),
				ErrorMessage = Data.Tables[0].Rows[0].Field<string>(FieldNameErrorMessage),
				ErrorCodeText = Data.Tables[0].Rows[0].Field<string>(FieldNameErrorText),
				ItemId = Data.Tables[0].Rows[0].Field<int>(FieldNameItemId)
			};

			return response;
		}

		/// <summary>
		///     Returns an ID as parameters for a stored procedure
		/// </summary>
		/// <param name="Id">The ID to supply</param>
		/// <returns>The parameters for use by a stored procedure</returns>
		protected IParameter GetIdParameter(int Id)
		{
			return new Parameter(ParameterItemId, Id);
		}

		/// <summary>
		///     Converts the properties of a data item into parameters for a stored procedure
		/// </summary>
		/// <param name="Item">The data item to examine</param>
		/// <param name="IncludeId">
		///     <b>True</b> to include a property called Id (if it is there); <b>False</b> to exclude it
		/// </param>
		/// <param name="Filter">
		///     An optional function which will be run against each property before it is returned
		/// </param>
		/// <returns>All properties from a data item mapped as parameters for a stored procedure</returns>
		protected IParameters GetParameters(IDataItem Item, bool IncludeId,
		                                    Func<PropertyInfo, bool> Filter = null)
		{
			// With no filter every property is kept, apart from the list and Id rules below.
			Filter ??= P => true;

			var props = Item.GetProperties();
			IParameters retVal = new Parameters();
			// The query is deferred, so property values are read when retVal.AddRange runs, after
			// the session check. List<int> properties are left out here and added later as
			// table-valued parameters. The property named Id (any case) is dropped unless
			// IncludeId is true.
			var parameters =
				from P in props.Where(P => P.PropertyType != typeof(List<int>))
											 .Where(Filter)
											 .Where(P => string.Compare(P.Name, FieldId, StringComparison.InvariantCultureIgnoreCase) != 0 | IncludeId)
				let alternative = P.GetCustomAttribute<AlternativeFieldNameAttribute>()
				select new Parameter(alternative != null && alternative.AlternativeFieldNames.Length == 1
					                     ? $"@{alternative.AlternativeFieldNames[0]}"
					                     : $"@{P.Name switch{var _ when P.PropertyType.IsEnum && !Regex.IsMatch(P.Name, "Id$") => $"{P.Name}{FieldId}", _ => P.Name}}",
				                                            P.GetValue(Item));
			// The session is sent for an item whose type implements IRequireSession.
			if (typeof(IRequireSession).IsAssignableFrom(Item.GetType()))
			{
				if (Session == null)
				{
					Logger.Error("Session is null for " + Item.GetType().Name);
					throw new ArgumentNullException(nameof(Session));
				}

				// A session parameter is added only if none is present yet. retVal is still empty
				// at this point, so this check passes every time.
				if (retVal.All(P => string.Compare(P.ParameterName, ParameterSessionId,
				                                   StringComparison.InvariantCultureIgnoreCase) != 0))
				{
					retVal.Add(GetSessionParameter(Session));
				}
			}

			// Session parameter first, then scalar properties, then id lists. Callers pass
			// parameters by name, so this order is not relied on here.
			retVal.AddRange(parameters);
			// Each List<int> property becomes a one-column table named after the property, e.g.
			// ServerIds becomes @ServerIds holding rows 3 and 7.
			var listItems =
				from P in Item.GetType().GetProperties().Where(P => P.PropertyType == typeof(List<int>))
				select new Parameter("@" + P.Name, IdListToTable((List<int>)P.GetValue(Item)));

			retVal.AddRange(listItems);
			LogObject(Item);
			// And return it
			return retVal;
		}

		/// <summary>
		///     Returns a session object as parameters for a stored procedure
		/// </summary>
		/// <param name="UserSession">The session to supply</param>
		/// <returns>The parameters for use by a stored procedure</returns>
		protected IParameter GetSessionParameter(UserSession UserSession)
		{
			return new Parameter(ParameterSessionId, UserSession.SessionId);
		}

		/// <summary>
		/// Builds a single int column named "Id" to match the table type the procedures expect. A
		/// null list gives an empty table rather than a null value.
		/// </summary>
		private DataTable IdListToTable(List<int> IdList)
		{
			DataTable retVal = new()
			{
				Columns = { new DataColumn(FieldId, typeof(int)) }
			};
			if (IdList == null)
				return retVal;

			foreach (int Id in IdList)
			{
				DataRow row = retVal.NewRow();
				row[FieldId] = Id;
				retVal.Rows.Add(row);
			}

			return retVal;
		}

		private void LogError(Exception E, string ErrorMessage,
		                                       [CallerMemberName] string MemberName = "", [CallerFilePath] string SourcePath = "",
		                                       [CallerLineNumber] int SourceLineNumber = 0)
		{
			Logger.Error(E, $"{ErrorMessage}, MemberName: {MemberName}, SourcePath: {SourcePath}, SourceLineNumber: {SourceLineNumber}");
		}

		protected void LogObject(IDataItem DataItem)
		{
			// Serialising the whole item is skipped unless debug logging is on, and a null Logger
			// is also treated as off here.
			if (!(Logger?.IsDebugEnabled ?? false))
				return;

			using StringWriter sw = new();
			JsonSerializer serializer = new();
			serializer.Serialize(new JsonTextWriter(sw), DataItem);
			Logger?.Debug($"{{\"{DataItem.GetType().Name}\" : {sw} }}");
		}

		#endregion
	}
}
