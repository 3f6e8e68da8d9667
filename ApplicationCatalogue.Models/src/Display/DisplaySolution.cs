/*
 * Solution display model with a name, source control and notes, plus three getter-only
 * RelatedApplication collections: member applications and dependencies in each direction, each
 * created empty at construction.
 */
using ApplicationCatalogue.Models.Attributes;
using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Interfaces;
using Data.Access.Interfaces;
using Data.Access.Models;
using Data.Access.Interfaces.Generics;
using System.Web.Mvc;

namespace ApplicationCatalogue.Models.Display;

[AlternativeName(ObjectName = "Solution")]
public class DisplaySolution: BaseCloneable, ISolution {
    public IDataItems<RelatedApplication> Applications { get; } = new DataItems<RelatedApplication>();
    public IDataItems<RelatedApplication> ProjectsThatDependOnThisProject { get; } = new DataItems<RelatedApplication>();
    public IDataItems<RelatedApplication> ProjectsThatThisProjectsDependsOn { get; } = new DataItems<RelatedApplication>();
    public string SourceControl { get; set; }
    public string SolutionName { get; set; }
    /// <summary>
    /// AllowHtml lets MVC model binding accept HTML markup in Notes without request validation
    /// rejecting it.
    /// </summary>
    [AllowHtml]
    public string Notes { get; set; }
}
