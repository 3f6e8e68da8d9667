using System.Web.Mvc;

namespace MVCApiFilters.Filters
{
    internal class SetCacheControlFilter : Base.BaseMVCFilter
    {
        public SetCacheControlFilter() : base()
        {
            Name = "Cache-Control";
            Value = "no-cache, no-store, must-revalidate";
        }

        public override void OnActionExecuted(ActionExecutedContext FilterContext)
        {
            base.OnActionExecuted(FilterContext);
            // This runs after the base call, so every response gets both headers.
            FilterContext.HttpContext.Response.AddHeader("Pragma", "no-cache");
        }
    }
}
