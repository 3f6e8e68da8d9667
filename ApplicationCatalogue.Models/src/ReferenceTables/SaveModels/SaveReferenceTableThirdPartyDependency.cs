using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces.ReferenceTables;
using System;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.ReferenceTables.SaveModels
{
    /// <summary>
    /// Form model for saving a third-party dependency. It has the same name, notes and version
    /// fields as the list record.
    /// </summary>
    public class SaveReferenceTableThirdPartyDependency : BaseSaveReferenceTable, IReferenceTableThirdPartyDependency
    {
        /// <summary>
        /// Gets or sets the name of the dependency.
        /// </summary>
        /// <value>The name of the dependency.</value>
        public string DependencyName { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        [AllowHtml]
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version { get; set; }
    }
}
