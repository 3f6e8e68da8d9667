/*
 * Adds X-Content-Type-Options: nosniff to each response after the action runs.
 */
namespace MVCApiFilters.Filters
{
    internal class EnableNoSniffFilter : Base.BaseMVCFilter
    {
        public EnableNoSniffFilter() : base()
        {
            Name = "X-Content-Type-Options";
            Value = "nosniff";
        }
    }
}
