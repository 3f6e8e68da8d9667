/*
 * Adds Referrer-Policy: no-referrer to each response after the action runs.
 */
namespace MVCApiFilters.Filters
{
    internal class SetNoReferrerPolicyFilter : Base.BaseMVCFilter
    {
        public SetNoReferrerPolicyFilter() : base()
        {
            Name = "Referrer-Policy";
            Value = "no-referrer";
        }
    }
}
