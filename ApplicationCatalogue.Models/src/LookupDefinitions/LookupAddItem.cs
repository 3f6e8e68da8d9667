using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;

namespace ApplicationCatalogue.Models.LookupDefinitions
{
    /// <summary>
    /// Describes the "add new" link next to a dropdown. It either opens the modal named by ModalId
    /// or goes to Controller when TogglesModal is false.
    /// </summary>
    public class LookupAddItem: BaseCloneable
    {
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public string Controller { get; set; }

        /// <summary>
        /// Gets or sets the modal identifier.
        /// </summary>
        /// <value>The modal identifier.</value>
        public string ModalId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [toggles modal].
        /// </summary>
        /// <value><c>true</c> if [toggles modal]; otherwise, <c>false</c>.</value>
        public bool TogglesModal { get; set; } = true;
    }
}
