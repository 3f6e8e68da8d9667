namespace MVCApiFilters.Filters
{
    internal class SetCacheControlFilter : Base.BaseMVCFilter
    {
        public SetCacheControlFilter() : base()
        {
            Name = "Cache-Control";
            Value = "no-cache, no-store, must-revalidate#Pragma: no-cache";
        }
    }
}
