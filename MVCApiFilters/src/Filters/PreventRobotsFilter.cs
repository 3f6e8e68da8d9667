/*
 * Adds an x-robots-tag header with noindex, nofollow, nosnippet to each response.
 */
namespace MVCApiFilters.Filters
{
    internal class PreventRobotsFilter : Base.BaseMVCFilter
    {
        public PreventRobotsFilter() : base()
        {
            Name = "x-robots-tag";
            Value = "noindex, nofollow, nosnippet";
        }
    }
}
