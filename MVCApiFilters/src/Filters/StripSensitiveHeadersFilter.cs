/*
 * Removes the Server and x-powered-by headers from responses after each action. Name stays empty,
 * so the base call adds no header.
 */
using System.Web.Mvc;

namespace MVCApiFilters.Filters
{
    internal class StripSensitiveHeadersFilter : Base.BaseMVCFilter
    {
        public override void OnActionExecuted(ActionExecutedContext FilterContext)
        {
            base.OnActionExecuted(FilterContext);
            FilterContext.HttpContext.Response?.Headers?.Remove("Server");
            FilterContext.HttpContext.Response?.Headers?.Remove("x-powered-by");
        }
    }
}
