namespace ApplicationCatalogue.DataAccess.DataAccess.Base
{
	using ApplicationCatalogue.DataAccess.DataAccess.Base.Generics;
	using ApplicationCatalogue.Models.Display.WebServer;
	using ApplicationCatalogue.Models.Interfaces;
	using Data.Access.Helpers;
	using Data.Access.Interfaces;
	using Data.Access.Interfaces.Generics;
	using Data.Access.Models;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	public abstract class BaseWebSiteAccess<TAddEditItem, TListItem, TDisplayItem, TEditItem> :
		BaseDataAccess<TAddEditItem, TListItem, TDisplayItem, TEditItem>
		where TAddEditItem : IDataItem<int>
		where TListItem : IDataItem<int>
		where TDisplayItem : IDataItem<int>
		where TEditItem : IDataItem<int>
	{
		#region Fields

		
		/// <summary>
		///     The column name for the parent site ID column
		/// </summary>
		protected const string FieldParentSiteId = "ParentSiteId";

		/// <summary>
		///     The column name for the web site ID column
		/// </summary>
		protected const string FieldWebSiteId = "WebSiteId";

		/// <summary>
		///     The index of the table containing the website results
		/// </summary>
		protected const int TableWebsites = 3;
		/// <summary>
		///     The index of the table containing the website bindings results
		/// </summary>
		protected const int TableWebsiteBindings = 4;

		#endregion

		#region Constructors

		/// <summary>
		/// Table indexes 3 and 4 follow the server tables 0 to 2 defined in the generic base, so
		/// procedures that return web sites must keep that result order.
		/// </summary>
		protected BaseWebSiteAccess(IDataAccess DataAccess) : base(DataAccess)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Finds the rows whose ParentSiteId equals this node's Id, makes them child nodes, then
		/// recurses into each child. A node with no matching rows keeps ChildNodes unchanged. Rows
		/// that loop back to an ancestor would recurse without end.
		/// </summary>
		protected void BuildWebSiteTree(IEnumerable<DataRow> RawData, IChildVirtualDirectoryOrApplication ChildNode)
		{
			var current = RawData.FirstOrDefault(R => R.Field<int>(FieldParentSiteId) == ChildNode.Id);
			if (current == null)
				return;
			if (RawData.All(R => R.Field<int>(FieldParentSiteId) != ChildNode.Id))
				return;
			ChildNode.ChildNodes = new DataItems<IChildVirtualDirectoryOrApplication>(typeof(ChildVirtualDirectoryOrApplication));
			DataItemsHelper.PopulateItems(ChildNode.ChildNodes, RawData.Where(R => R.Field<int>(FieldParentSiteId) == ChildNode.Id));
			foreach (var child in ChildNode.ChildNodes)
				BuildWebSiteTree(RawData, child);
		}
		#endregion
	}
}
