/*
 * Preset for a small red Delete button that works through JavaScript rather than plain navigation.
 * It is tagged with the delete-button class and exposes its controller and action as data items
 * when it is prebuilt.
 */
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Enumerations;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class DeleteButton : Button
    {
        internal DeleteButton()
        {
            this.Action = "Delete";
            this.AdditionalStyles.Add("delete-button");
            this.ButtonType = ButtonType.Button;
            this.Caption = "Delete";
            this.Icon = "fa-trash";
            this.IconStyle = IconStyle.Regular;
            this.LinksToJavaScript = true;
            this.Small = true;
            this.Style = "danger";
        }
        public DeleteButton(string Controller, string Action = "Delete") : this() 
        {
            this.Action = Action;
            this.Controller = Controller;
        }
        public DeleteButton(int ItemId, string Controller, string Action = "Delete") : this(Controller, Action) 
        {
            this.ItemId = ItemId;
        }
        /// <summary>
        /// Runs after the base prebuild. Controller or action data items that already exist are
        /// kept, so values added earlier, for example through ButtonColumn.AddDataItem, take
        /// precedence over the Controller and Action properties.
        /// </summary>
        protected override void PrebuildButton()
        {
            base.PrebuildButton();
            if (!this.DataItems.ContainsKey(DataItemController)) this.DataItems.Add(DataItemController, this.Controller);
            if (!this.DataItems.ContainsKey(DataItemAction)) this.DataItems.Add(DataItemAction, this.Action);
        }
    }
}
