/*
 * Minimal cloneable item carrying only an application name, used in the dependency and
 * related-application lists.
 */
using ApplicationCatalogue.Models.Data.Base;

namespace ApplicationCatalogue.Models.Display;

public class RelatedApplication: BaseCloneable {
    public string ApplicationName { get; set; }
}
