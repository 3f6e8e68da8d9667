/*
 * Adds X-Frame-Options: SAMEORIGIN to each response after the action runs.
 */
namespace MVCApiFilters.Filters
{
    internal class PreventFramesFilter : Base.BaseMVCFilter
    {
        public PreventFramesFilter() : base()
        {
            Name = "X-Frame-Options";
            Value = "SAMEORIGIN";
        }
    }
}
