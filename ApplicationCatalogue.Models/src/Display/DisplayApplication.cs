/*
 * Application model for display, extending BaseApplication with a group, contacts, languages,
 * audit fields, required servers per environment and dependency lists. Getter-only collections are
 * created empty at construction. The settable ones (frameworks, required servers, third-party
 * dependencies) start null until assigned. ShowTree reads the dependency lists to tell whether any
 * dependency data exists.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Enumerations;
using ApplicationCatalogue.Models.Interfaces;
using ApplicationCatalogue.Models.Lists;
using ApplicationCatalogue.Models.ReferenceTables;
using Data.Access.Decorators;
using Data.Access.Interfaces;
using Data.Access.Models;
using System;
using Data.Access.Interfaces.Generics;
using ApplicationCatalogue.Models.Display.Base;
using IDataItem = Data.Access.Interfaces.IDataItem;

namespace ApplicationCatalogue.Models.Display;

/// <summary>
/// The pattern matches names starting with RequiredServers, or containing DotNetFrameworks
/// anywhere, since ^ anchors only the first alternative; for example RequiredServersTest and
/// DotNetFrameworks both match.
/// </summary>
[IgnorePropertiesRegex("^RequiredServers|DotNetFrameworks")]
public class DisplayApplication: BaseApplication, ITrackedItem, IRequireSession {

    [AlternativeFieldName("GroupName")]
    public string ApplicationGroup { get; set; }
    public IDataItems<ReferenceTableDotNetFramework> DotNetFrameworks { get; set; }
    public IDataItems<IProductSpecialist> Contacts { get; } = new DataItems<IProductSpecialist>(typeof(ListProductSpecialist));
    public string CPUArchitecture { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedDateTime { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersDevelopment { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersMixedEnvironments { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersProduction { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersTest { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersUAT { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersUnknown { get; set; }
    public IDataItems<ListApplicationServer> RequiredServersUtility { get; set; }

    /// <summary>
    /// True if either project dependency list has items or third-party dependencies exist.
    /// ThirdPartyDependencies is settable and may be null, so null counts as zero. For example,
    /// counts 0 and 0 with a null third-party list give false, while a third-party list of 2 gives
    /// true.
    /// </summary>
    public bool ShowTree =>
        ProjectsThatDependOnThisProject.Count > 0 ||
        ProjectsThatThisProjectsDependsOn.Count > 0 ||
        (ThirdPartyDependencies?.Count ?? 0) > 0;

    public IDataItems<ReferenceTableLanguages> LanguagesUsed { get; } = new DataItems<ReferenceTableLanguages>();
    public IDataItems<RelatedApplication> ProjectsThatDependOnThisProject { get; } = new DataItems<RelatedApplication>();
    public IDataItems<RelatedApplication> ProjectsThatThisProjectsDependsOn { get; } = new DataItems<RelatedApplication>();
    [Ignore]
    public IDataItems<ReferenceTableThirdPartyDependency> ThirdPartyDependencies { get; set; }
    public string UpdatedBy { get; set; }
    public DateTime? UpdatedDate { get; set; }
}
