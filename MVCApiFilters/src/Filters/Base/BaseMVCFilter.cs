/*
 * Action filter base that adds the header Name with Value to the response after each action.
 * Subclasses set both fields in their constructors.
 */
using System.Web.Mvc;

namespace MVCApiFilters.Filters.Base
{
    public abstract class BaseMVCFilter : IActionFilter
    {
        protected string Name = "";
        protected string Value = "";

        public virtual void OnActionExecuting(ActionExecutingContext FilterContext)
        {
            // Intentionally left empty.
        }

        public virtual void OnActionExecuted(ActionExecutedContext FilterContext)
        {
            // A blank Name skips adding the header entirely.
            if (!string.IsNullOrWhiteSpace(Name))
                FilterContext.HttpContext.Response.AddHeader(Name, Value);
        }
    }
}
