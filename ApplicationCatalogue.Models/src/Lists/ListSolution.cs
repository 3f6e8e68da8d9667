/*
 * List row for a solution, with a name, source control, a usage count and whether dependent
 * applications exist.
 */
using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.Lists;

public class ListSolution: BaseCloneable {
    public bool HasDependentApplications { get; set; }
    public string SolutionName { get; set; }
    public string SourceControl { get; set; }
    public int UsageCount { get; set; }
}
