/*
 * Table column whose cell on each row holds five shared buttons: Edit, View, Delete, Activate and
 * Deactivate. The same five instances are reused for every row. InternalGetValue stamps the row id
 * on all of them, applies the list-item edit and delete rules, then lets SetButtonState adjust
 * them before rendering. Any change SetButtonState makes, such as visibility, therefore carries
 * into later rows unless the callback sets it again. Shared settings (controller, data items,
 * route parameters, caption hiding) are pushed to all five buttons through the setters and the Add
 * and Clear methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
using ApplicationCatalogue.UI.Tables.Interfaces;
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public class ButtonColumn<T> : ITableColumn<T> where T : IDataItem<int>
    {
        /// <summary>
        /// When true, a system value that cannot be deleted still gets an enabled Delete button.
        /// </summary>
        private readonly bool _ignoreUsageCount;
        public ActivateButton ActivateButton { get; }
        public bool CentreAlign { get; set; }
        public Func<T, bool> GetCentreAlign { get; set; } = I => false;
        public string ColumnHeading { get; set; }
        public Func<IEnumerable<T>, string> GetColumnTitle { get; set; }
        public Func<T, string> GetColumnValue { get; set; }
        public Func<T, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton, string> GetButtonColumn { get; set; }
        public Action<T, ActivateButton, DeactivateButton, DeleteButton, EditButton, ViewButton> SetButtonState { get; set; }
        public DeactivateButton DeactivateButton { get; }
        public DeleteButton DeleteButton { get; } = new DeleteButton();
        public EditButton EditButton { get; } = new EditButton();
        public ViewButton ViewButton { get; } = new ViewButton();
        /// <summary>
        /// Activate and Deactivate start hidden, and captions are hidden on all five buttons, so by
        /// default only the Edit, View and Delete icons appear.
        /// </summary>
        public ButtonColumn(bool IgnoreUsageCount)
        {
            this._ignoreUsageCount = IgnoreUsageCount;
            this.ColumnHeading = "&nbsp;";
            this.GetColumnValue = this.InternalGetValue;
            this.ActivateButton = new ActivateButton() { Visible = false };
            this.DeactivateButton = new DeactivateButton() { Visible = false };
            this.HideCaption = true;
        }
        /// <summary>
        /// The Delete button's dictionary stands in for all five. If it already holds the name, the
        /// value is replaced on every button; otherwise the name is added to each. This relies on
        /// the five dictionaries keeping the same keys.
        /// </summary>
        public void AddDataItem(string Name, object Value)
        {
            if (this.DeleteButton.DataItems.ContainsKey(Name))
            {
                this.ActivateButton.DataItems[Name] = Value;
                this.DeactivateButton.DataItems[Name] = Value;
                this.DeleteButton.DataItems[Name] = Value;
                this.EditButton.DataItems[Name] = Value;
                this.ViewButton.DataItems[Name] = Value;
            }
            else
            {
                this.ActivateButton.DataItems.Add(Name, Value);
                this.DeactivateButton.DataItems.Add(Name, Value);
                this.DeleteButton.DataItems.Add(Name, Value);
                this.EditButton.DataItems.Add(Name, Value);
                this.ViewButton.DataItems.Add(Name, Value);
            }
        }
        /// <summary>
        /// Route parameters build up in call order, so calling this twice appends the value twice;
        /// call ClearRouteParameters to start over.
        /// </summary>
        public void AddRouteParameter(string Value)
        {
            this.ActivateButton.RouteParameters.Add(Value);
            this.DeactivateButton.RouteParameters.Add(Value);
            this.DeleteButton.RouteParameters.Add(Value);
            this.EditButton.RouteParameters.Add(Value);
            this.ViewButton.RouteParameters.Add(Value);
        }
        public void ClearRouteParameters()
        {
            this.ActivateButton.RouteParameters.Clear();
            this.DeactivateButton.RouteParameters.Clear();
            this.DeleteButton.RouteParameters.Clear();
            this.EditButton.RouteParameters.Clear();
            this.ViewButton.RouteParameters.Clear();
        }
        /// <summary>
        /// ItemId is set first so that every button links to the current row before any rule or
        /// callback runs.
        /// </summary>
        internal string InternalGetValue(T Value)
        {
            this.ItemId = Value.Id;
            // The list-item rules apply only when T itself implements IListItem; the check is on
            // the type, not on the row instance.
            if ((typeof(T)).GetInterfaces().Any(@as => @as == typeof(IListItem)))
            {
                IListItem listItem = (IListItem)Value;
                this.EditButton.Disabled = !listItem.CanEdit;
                // Delete is allowed unless the item is a system value, cannot be deleted and usage
                // counts are not ignored. An item with UsageCount 0 is always deletable. For
                // example, SystemValue true, CanDelete false, not ignoring usage and UsageCount 3
                // gives Allow false; the same item with UsageCount 0 gives true.
                bool Allow = (!(listItem.SystemValue && !listItem.CanDelete && !this._ignoreUsageCount)) || listItem.UsageCount == 0;
                this.DeleteButton.Disabled = !Allow;
            }
            this.SetButtonState?.Invoke(Value, this.ActivateButton, this.DeactivateButton, this.DeleteButton, this.EditButton, this.ViewButton);
            // Without a custom GetButtonColumn, the buttons are joined by spaces in the order
            // Edit, View, Delete, Activate, Deactivate, each rendered by its ToString.
            return this.GetButtonColumn == null ? $"{this.EditButton} {this.ViewButton} {this.DeleteButton} {this.ActivateButton} {this.DeactivateButton}" : this.GetButtonColumn.Invoke(Value, this.ActivateButton, this.DeactivateButton, this.DeleteButton, this.EditButton, this.ViewButton);
        }
        /// <summary>
        /// Reads the value from the Delete button, so it assumes all five buttons were set together
        /// through this setter.
        /// </summary>
        public string Controller
        {
            get => this.DeleteButton.Controller;
            set
            {
                this.ActivateButton.Controller = value;
                this.DeactivateButton.Controller = value;
                this.DeleteButton.Controller = value;
                this.EditButton.Controller = value;
                this.ViewButton.Controller = value;
            }
        }
        public bool HideCaption
        {
            get => this.DeleteButton.HideCaption;
            set
            {
                this.ActivateButton.HideCaption = value;
                this.DeactivateButton.HideCaption = value;
                this.DeleteButton.HideCaption = value;
                this.EditButton.HideCaption = value;
                this.ViewButton.HideCaption = value;
            }
        }
        /// <summary>
        /// InternalGetValue overwrites this for every row it renders.
        /// </summary>
        public int ItemId
        {
            get => this.DeleteButton.ItemId;
            set
            {
                this.ActivateButton.ItemId = value;
                this.DeactivateButton.ItemId = value;
                this.DeleteButton.ItemId = value;
                this.EditButton.ItemId = value;
                this.ViewButton.ItemId = value;
            }
        }
    }
}
