/*
 * Adds an X-Clacks-Overhead header with a fixed value to each response.
 */
namespace MVCApiFilters.Filters
{
    internal class ClacksOverheadHeadersFilter : Base.BaseMVCFilter
    {
        public ClacksOverheadHeadersFilter() : base()
        {
            Name = "X-Clacks-Overhead";
            Value = "GNU Terry Pratchett";
        }
    }
}
