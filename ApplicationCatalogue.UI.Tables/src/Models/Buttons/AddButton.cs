/*
 * Preset for a small green Add button. Its constructors layer caption, controller, action and item
 * id over the internal defaults, and an implicit conversion builds one from a lookup add-item
 * definition.
 */
using ApplicationCatalogue.Models.LookupDefinitions;
using ApplicationCatalogue.UI.Tables.Enumerations;
using ApplicationCatalogue.UI.Tables.Models.Base;

namespace ApplicationCatalogue.UI.Tables.Models.Buttons
{
    public sealed class AddButton : Button
    {
        internal AddButton()
        {
            this.Action = "Add";
            this.ButtonType = ButtonType.Button;
            this.Caption = "Add";
            this.Icon = "fa-plus";
            this.IconStyle = IconStyle.Solid;
            this.Small = true;
            this.Style = "success";
        }
        /// <summary>
        /// Chains through the caption constructor, so ItemId is the only value set here.
        /// </summary>
        public AddButton(int ItemId, string Caption, string Controller, string Action = "Add") : this(Caption, Controller, Action) 
        {
            this.ItemId = ItemId;
        }
        public AddButton(string Caption, string Controller, string Action = "Add") : this() 
        {
            this.Caption = Caption;
            this.Controller = Controller;
            this.Action = Action;
        }
        /// <summary>
        /// Lets a LookupAddItem be used wherever an AddButton is expected. The result always uses
        /// the Add action, gains the mt-1 class and copies the modal id and toggle flag.
        /// </summary>
        public static implicit operator AddButton(LookupAddItem LookupAddItem)
        {
            return new AddButton(LookupAddItem.Caption, LookupAddItem.Controller, "Add") { AdditionalStyles = { "mt-1" }, ModalId = LookupAddItem.ModalId, ToggleModal = LookupAddItem.TogglesModal };
        }
    }
}
