/*
 * Adds X-Xss-Protection with the value 1; mode=block to each response after the action.
 */
namespace MVCApiFilters.Filters
{
    internal class EnableXssProtectionFilter : Base.BaseMVCFilter
    {
        public EnableXssProtectionFilter() : base()
        {
            Name = "X-Xss-Protection";
            Value = "1; mode=block";
        }
    }
}
