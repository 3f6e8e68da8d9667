/*
 * Adds a Strict-Transport-Security header with a max-age and includeSubDomains to each response.
 */
namespace MVCApiFilters.Filters
{
    internal class SetStrictTransportSecurityFilter : Base.BaseMVCFilter
    {
        public SetStrictTransportSecurityFilter() : base()
        {
            Name = "Strict-Transport-Security";
            Value = "max-age=31536000;includeSubDomains";
        }
    }
}
