namespace ApplicationCatalogue.DataAccess.DataAccess.Base.Generics
{
	using ApplicationCatalogue.Models.Attributes;
	using ApplicationCatalogue.Models.Data;
	using ApplicationCatalogue.Models.Display;
	using ApplicationCatalogue.Models.Enumerations;
	using ApplicationCatalogue.Models.Interfaces;
	using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
	using Data.Access.Helpers;
	using Data.Access.Interfaces;
	using Data.Access.Interfaces.Generics;
	using Data.Access.Models;
	using Models.Logs;
	using Newtonsoft.Json;
	using NLog;
	using System;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Text.RegularExpressions;

	/// <summary>
	///     A generic base class to access the database
	/// </summary>
	/// <typeparam name="TAddEditItem">The information required to add or update an item</typeparam>
	/// <typeparam name="TListItem">The information to display for each item in a list</typeparam>
	/// <typeparam name="TDisplayItem">Information to be submitted to the database</typeparam>
	/// <typeparam name="TEditItem">Information to be updated</typeparam>
	public abstract class
		BaseDataAccess<TAddEditItem, TListItem, TDisplayItem, TEditItem> : BaseDataAccess,
		                                                                   IAccessData<TAddEditItem, TListItem, TDisplayItem,
			                                                                   TEditItem> where TAddEditItem : IDataItem<int>
		where TListItem : IDataItem<int>
		where TDisplayItem : IDataItem<int>
		where TEditItem : IDataItem<int>
	{
		#region Fields
		/// <summary>
		///     The stored procedure to use to create an item
		/// </summary>
		protected string CreateProcedureName;

		/// <summary>
		///     The stored procedure to use to delete an item
		/// </summary>
		protected string DeleteProcedureName;

		/// <summary>
		///     The stored procedure to use to retrieve all items
		/// </summary>
		protected string RetrieveAllProcedureName;

		/// <summary>
		///     The stored procedure to use to display an item
		/// </summary>
		protected string RetrieveItemForEditProcedureName;

		/// <summary>
		///     The stored procedure to use to retrieve an item
		/// </summary>
		protected string RetrieveItemProcedureName;

		/// <summary>
		///     The stored procedure to use to update an item
		/// </summary>
		protected string UpdateProcedureName;

		/// <summary>
		///     The column name for the instance type ID column in the database
		/// </summary>
		protected const string FieldInstanceType = "InstanceTypeId";

		/// <summary>
		///     The column name for the server ID column in the database
		/// </summary>
		protected const string FieldServerId = "ServerId";

		/// <summary>
		///     The column name for the usage count column in the database
		/// </summary>
		protected const string FieldUsageCount = "UsageCount";

		/// <summary>
		///     The index of the table containing the related application results
		/// </summary>
		protected const int TableRelatedApplications = 2;

		/// <summary>
		///     The index of the table containing the results
		/// </summary>
		protected const int TableServerDetails = 0;
		/// <summary>
		///     The index of the table containing the server IP results
		/// </summary>
		protected const int TableServerIPDetails = 1;

		#endregion

		#region Constructors
		/// <summary>
		///     Creates an access object
		/// </summary>
		/// <param name="DataAccess">An object to use to access the underlying data source</param>
		protected BaseDataAccess(IDataAccess DataAccess) : base(DataAccess)
		{
			// The logger must exist before the procedure names are resolved, because that step
			// logs them.
			Logger = LogManager.GetCurrentClassLogger();
			RetrieveStoredProcedureNames();
		}

		#endregion

		#region Methods

		/// <summary>
		///     Retrieves an item
		/// </summary>
		/// <param name="Parameters">The parameters identifying the item to return</param>
		/// <returns>The item identified by the supplied parameters</returns>
		public abstract TDisplayItem RetrieveItem(params IParameter[] Parameters);

		/// <summary>
		///     Adds an item
		/// </summary>
		/// <param name="Item">The properties required to add an item</param>
		/// <param name="UserSession"></param>
		public void AddItem(TAddEditItem Item, UserSession UserSession)
		{
			// The session is stored on the instance for GetParameters to read, so one instance
			// should not serve concurrent calls from different users.
			Session = UserSession;
			IParameters parms = new Parameters();
			parms.AddRange(GetParameters(Item, false, FilterForAddParameters));
			_ = ExecuteStoredProcedure(CreateProcedureName, parms);
		}

		/// <summary>
		///     Deletes an item
		/// </summary>
		/// <param name="Id">The ID of the item to delete</param>
		public DeleteActionResult DeleteItem(int Id)
		{
			DeleteActionResult result = new DeleteActionResult();
			try
			{
				var data = ExecuteStoredProcedure(DeleteProcedureName, GetIdParameter(Id));
				// Unlike GetActionResponse, only the error code and its text are read here. Any
				// failure is logged and turned into InternalServerError instead of being rethrown.
				result.ErrorCode = data.Tables[0].Rows[0].Field<ErrorCode>(FieldNameErrorCode);
				result.ErrorCodeText = data.Tables[0].Rows[0].Field<string>(FieldNameErrorText);
			}
			catch (Exception X)
			{
				Logger.Fatal(X, $"There was a problem deleting {this.GetType().Name}, ID: {Id}");
				result.ErrorCode = ErrorCode.InternalServerError;
				result.ErrorCodeText = "There was a problem deleting the selected item";
			}

			return result ;
		}

		/// <summary>
		///     Retrieves an item to be edited
		/// </summary>
		/// <param name="Id">The ID of the item to return</param>
		/// <returns>The item identified by the supplied ID</returns>
		public TEditItem RetrieveItemForEdit(int Id) => InternalRetrieveItemForEdit(Id);

		protected virtual TEditItem InternalRetrieveItemForEdit(int Id)
		{
			// Allow derived classes to override this in certain circumstances e.g. cloning items
			return Activator.CreateInstance<TEditItem>();
		}

		/// <summary>
		///     Retrieves all items
		/// </summary>
		/// <param name="Parameters">Any parameters to be passed to the stored procedure</param>
		/// <returns>All items</returns>
		protected DataItems<TListItem> InternalRetrieveItems(params IParameter[] Parameters)
		{
			IParameters parms = new Parameters(Parameters);
			return InternalRetrieveItems(parms);
		}

		/// <summary>
		///     Retrieves all items
		/// </summary>
		/// <param name="Parameters">Any parameters to be passed to the stored procedure</param>
		/// <returns>All items</returns>
		protected DataItems<TListItem> InternalRetrieveItems(IParameters Parameters)
		{
			// Subclasses may add to Parameters here. RetrieveItems() passes null, so overrides
			// must allow a null set.
			SetCustomParametersForList(Parameters);
			DataSet Data = ExecuteStoredProcedure(RetrieveAllProcedureName, Parameters);
			var results = new DataItems<TListItem>();
			results.PopulateItems(Data.Tables[0]);
			SetCustomPropertiesListItems(results, Data);
			SetUsageCount(results, Data);
			return results;
		}

		/// <summary>
		/// Logs the procedure names when Debug is selected
		/// </summary>
		private void LogProcedureNames()
		{
			if (!Logger.IsDebugEnabled)
				return;

			DebugLogProcedureNames names = new()
			{
				CreateItem = CreateProcedureName,
				DeleteItem = DeleteProcedureName,
				RetrieveAll = RetrieveAllProcedureName,
				RetrieveItemForEdit = RetrieveItemForEditProcedureName,
				RetrieveItem = RetrieveItemProcedureName,
				UpdateProcedureName = UpdateProcedureName
			};
			using StringWriter Output = new();
			JsonSerializer serializer = new();
			serializer.Serialize(new JsonTextWriter(Output), names);
			Logger.Debug($"Stored procedure names {Output}");
		}
		/// <summary>
		///     Retrieves an item
		/// </summary>
		/// <param name="Id">The ID of the item to return</param>
		/// <returns>The item identified by the supplied ID</returns>
		public TDisplayItem RetrieveItem(int Id)
		{
			return RetrieveItem(GetIdParameter(Id));
		}

		/// <summary>
		///     Retrieves all items
		/// </summary>
		/// <returns>All items</returns>
		public DataItems<TListItem> RetrieveItems()
		{
			return InternalRetrieveItems((IParameters)null);
		}

		/// <summary>
		///     Retrieves an item
		/// </summary>
		/// <param name="Id">The ID of the item to return</param>
		/// <returns>The item identified by the supplied ID</returns>
		public DataItems<TListItem> RetrieveItems(int Id)
		{
			return InternalRetrieveItems(GetIdParameter(Id));
		}

		/// <summary>
		/// Retrieves the stored procedures to use for various operation
		/// </summary>
		private void RetrieveStoredProcedureNames()
		{
			var displayItem = typeof(TDisplayItem);
			// Names come from the display type with a leading "Display" removed, e.g.
			// DisplayServer gives CreateServer and RetrieveAllServers. An AlternativeName replaces
			// that stem.
			var itemName = Regex.Replace(displayItem.Name, "^Display", "", RegexOptions.CultureInvariant);
			if (displayItem.GetCustomAttribute(typeof(AlternativeNameAttribute)) is AlternativeNameAttribute alt)
				itemName = alt.ObjectName;
			CreateProcedureName = $"Create{itemName}";
			DeleteProcedureName = $"Delete{itemName}";
			RetrieveAllProcedureName = $"RetrieveAll{itemName}s";
			RetrieveItemForEditProcedureName = $"Retrieve{itemName}ForEdit";
			RetrieveItemProcedureName = $"Retrieve{itemName}";
			UpdateProcedureName = $"Update{itemName}";

			if (displayItem.GetCustomAttribute(typeof(StoredProcedureNamesAttribute)) is not StoredProcedureNamesAttribute
			    attr)
			{
				LogProcedureNames();
				return;
			}

			// Each attribute value overrides the built-in name only when it is not blank.
			CreateProcedureName = ValueOrDefault(attr.CreateItem, CreateProcedureName);
			DeleteProcedureName = ValueOrDefault(attr.DeleteItem, DeleteProcedureName);
			RetrieveAllProcedureName = ValueOrDefault(attr.RetrieveAll, RetrieveAllProcedureName);
			RetrieveItemForEditProcedureName = ValueOrDefault(attr.RetrieveItemForEdit, RetrieveItemForEditProcedureName);
			RetrieveItemProcedureName = ValueOrDefault(attr.RetrieveItem, RetrieveItemProcedureName);
			UpdateProcedureName = ValueOrDefault(attr.UpdateItem, UpdateProcedureName);
			LogProcedureNames();
		}

		protected virtual void SetCustomParametersForList(IParameters Parameters)
		{
			// Allow overriding of this in order to set any specific parameters not covered by the standard ones
		}

		/// <summary>
		///     Perform any additional processing on a list item based on the data that is returned
		///     from the database
		/// </summary>
		/// <param name="ListItems">The item to perform processing on</param>
		/// <param name="Data">
		///     The original data returned from the database that resulted in the list item properties
		///     to be set
		/// </param>
		protected virtual void SetCustomPropertiesListItems(DataItems<TListItem> ListItems, DataSet Data)
		{
		}

		/// <summary>
		///     Updates the usage count for each item as required
		/// </summary>
		/// <param name="Items">The collection of items to update</param>
		/// <param name="DataSet">A dataset containing the return data from the database</param>
		private void SetUsageCount(DataItems<TListItem> Items, DataSet DataSet)
		{
			// Usage counts come from the last result table, matched to items by Id. They are
			// skipped when there is no table, when the list type does not implement IListItem, or
			// when the UsageCount column is missing. Rows with no matching item are ignored.
			int UsageIndex = DataSet.Tables.Count - 1;
			if (UsageIndex < 0)
				return;
			if (typeof(TListItem).GetInterfaces().All(I => I != typeof(IListItem)))
				return;
			DataTable UsageTable = DataSet.Tables[UsageIndex];
			if (UsageTable.Columns.IndexOf(FieldUsageCount) == -1)
				return;
			foreach (DataRow Row in UsageTable.Rows)
			{
				var Item = Items.FirstOrDefault(L => L.Id == Row.Field<int>(FieldId));
				if (Item == null)
					continue;
				((IListItem)Item).UsageCount = Row.Field<int>(FieldUsageCount);
			}
		}

		/// <summary>
		///     Updates an item
		/// </summary>
		/// <param name="Item">The properties required to update an item</param>
		/// <param name="UserSession"></param>
		public void UpdateItem(TAddEditItem Item, UserSession UserSession)
		{
			// An Id of 0 marks an item that was never saved, so an update is refused before
			// anything is sent.
			if (Item.Id == 0)
				throw new ArgumentException($"The value for {typeof(TAddEditItem)}.Id has not been specified");
			Session = UserSession;
			IParameters parms = new Parameters();
			parms.AddRange(GetParameters(Item, true, FilterForUpdateParameters));
			_ = ExecuteStoredProcedure(UpdateProcedureName, parms);
		}

		internal static string ValueOrDefault(string AttributeValue, string DefaultValue)
		{
			return string.IsNullOrWhiteSpace(AttributeValue) ? DefaultValue : AttributeValue;
		}
		#endregion
	}
}
