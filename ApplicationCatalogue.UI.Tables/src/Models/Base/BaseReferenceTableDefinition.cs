/*
 * Base class for table definitions whose rows are reference-table items. It adds a button column
 * that points to the ReferenceTables controller, and a helper that renders a nullable date with an
 * optional styled icon. Subclasses call AddButtonColumn while they define their columns, passing
 * the reference table the rows belong to.
 */
using System;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using ApplicationCatalogue.UI.Tables.Models.Buttons;
using Data.Access.Interfaces;
using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models.Base
{
    public abstract class BaseReferenceTableDefinition<T> : BaseTableDefinition<T> where T : IReferenceTable
    {
        private const string ReferenceTableController = "ReferenceTables";
        private const string DataItemReferenceTable = "reference-table";
        protected BaseReferenceTableDefinition(IDataItems<T> DataItems) : base(DataItems) { }
        /// <summary>
        /// Hides the View button. The reference table is attached to every button in the column
        /// twice: as a data item, and through ToString as an extra route parameter.
        /// </summary>
        protected void AddButtonColumn(ReferenceTable ReferenceTable, bool DeleteVisible = true)
        {
            ButtonColumn<T> Button = this.AddEditViewDeleteColumn(ReferenceTableController, false);
            Button.ViewButton.Visible = false;
            Button.DeleteButton.Visible = DeleteVisible;
            Button.AddDataItem(DataItemReferenceTable, ReferenceTable);
            Button.AddRouteParameter(ReferenceTable.ToString());
        }
        /// <summary>
        /// A null date gives an empty string. Otherwise the result is the time tag, preceded by an
        /// icon carrying DisplayClass when that class is not blank.
        /// </summary>
        protected string GetDateDisplayWithStyle(DateTime? DateTimeValue, string DisplayClass)
        {
            string Html = "";
            if (!DateTimeValue.HasValue) return Html;
            if (!string.IsNullOrWhiteSpace(DisplayClass)) Html = $"<i class=\"fa-regular fa-biohazard me-1 {DisplayClass}\"></i>";
            Html += DateTimeHelper.GetAsTimeTag(DateTimeValue);
            return Html;
        }
    }
}
