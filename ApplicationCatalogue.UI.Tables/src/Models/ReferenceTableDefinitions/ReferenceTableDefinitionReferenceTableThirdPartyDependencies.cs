/*
 * Defines the third-party dependency reference table: the encoded dependency name, its usage count
 * under the base's usage title, and a button column for the ThirdPartyDependency reference table.
 */
using System.Net;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.ReferenceTables;
using ApplicationCatalogue.UI.Tables.Models.Base;
using Data.Access.Interfaces;

namespace ApplicationCatalogue.UI.Tables.Models.ReferenceTableDefinitions;

public class ReferenceTableDefinitionReferenceTableThirdPartyDependencies : BaseReferenceTableDefinition<ReferenceTableThirdPartyDependency>
{
    #region Constructors
    public ReferenceTableDefinitionReferenceTableThirdPartyDependencies(IDataItems<ReferenceTableThirdPartyDependency> DataItems) : base(DataItems)
    {
        AddColumn("Dependency", T => WebUtility.HtmlEncode(T.DependencyName));
        AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
        AddButtonColumn(ReferenceTable.ThirdPartyDependency, true);
    }
    #endregion
}
