/*
 * Checks that RegisterFilters.Register turns a FiltersToRegister flag set into MVC global filters,
 * and that each registered filter writes its response header when run against a context built by
 * MvcHost. A second test shows SetContentSecurityPolicyFilter appending extra directives to its
 * default policy.
 */
using ApiFilters.Enumerations;
using MVCApiFilters;
using MVCApiFilters.Filters;
using System.Linq;
using System.Web.Mvc;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class FilterTests
	{
		[Fact]
		public void RegistersTheChosenFiltersInOrderAndEachSetsItsHeader()
		{
			GlobalFilterCollection filters = new GlobalFilterCollection();
			// Ten flags are combined but nine filter types are expected, with LogRequest adding
			// none; the expected sequence is alphabetical by type name.
			RegisterFilters.Register(FiltersToRegister.StripSensitiveHeaders | FiltersToRegister.EnableNoSniff | FiltersToRegister.ClacksOverheadHeaders |
			                         FiltersToRegister.PreventFrames | FiltersToRegister.SetCacheControl | FiltersToRegister.SetNoReferrerPolicy |
			                         FiltersToRegister.SetStrictTransportSecurity | FiltersToRegister.EnableXssProtection | FiltersToRegister.SetContentSecurityPolicy |
			                         FiltersToRegister.LogRequest, filters);
			Assert.Equal(new[] { "ClacksOverheadHeadersFilter", "EnableNoSniffFilter", "EnableXssProtectionFilter", "PreventFramesFilter", "SetCacheControlFilter",
				                 "SetContentSecurityPolicyFilter", "SetNoReferrerPolicyFilter", "SetStrictTransportSecurityFilter", "StripSensitiveHeadersFilter" },
				filters.Select(F => F.Instance.GetType().Name));

			ActionExecutedContext context = MvcHost.NewActionExecutedContext();
			// Server and X-Powered-By are set first so the stripping filter has something to
			// remove; the nulls below show they are gone.
			context.HttpContext.Response.AddHeader("Server", "IIS");
			context.HttpContext.Response.AddHeader("X-Powered-By", "ASP.NET");
			// Each filter's OnActionExecuted is called directly, in collection order, on the
			// context MvcHost builds, so no running web host is needed.
			foreach (Filter filter in filters)
				((IActionFilter)filter.Instance).OnActionExecuted(context);
			var headers = context.HttpContext.Response.Headers;
			Assert.Equal("GNU Terry Pratchett", headers["X-Clacks-Overhead"]);
			Assert.Equal("nosniff", headers["X-Content-Type-Options"]);
			Assert.Equal("1; mode=block", headers["X-Xss-Protection"]);
			Assert.Equal("SAMEORIGIN", headers["X-Frame-Options"]);
			// The cache value may sit in the response's CacheControl property rather than in the
			// header collection, so either source is accepted.
			Assert.Equal("no-cache, no-store, must-revalidate", headers["Cache-Control"] ?? context.HttpContext.Response.CacheControl);
			Assert.Equal("no-cache", headers["Pragma"]);
			Assert.Equal("default-src 'self'; style-src 'self' 'unsafe-inline'", headers["Content-Security-Policy"]);
			Assert.Equal("no-referrer", headers["Referrer-Policy"]);
			Assert.Equal("max-age=31536000;includeSubDomains", headers["Strict-Transport-Security"]);
			Assert.Null(headers["Server"]);
			Assert.Null(headers["X-Powered-By"]);
			Assert.Null(headers["x-robots-tag"]);

			GlobalFilterCollection none = new GlobalFilterCollection();
			// ErrorHandler and LogResponse add nothing to the collection, so it stays empty.
			RegisterFilters.Register(FiltersToRegister.ErrorHandler | FiltersToRegister.LogResponse, none);
			Assert.Empty(none);
		}

		[Fact]
		public void BuildsACustomContentSecurityPolicy()
		{
			SetContentSecurityPolicyFilter filter = new SetContentSecurityPolicyFilter();
			filter.Add("img-src *");
			// Directives follow the default policy in call order, joined by ";" with no space, and
			// the repeated "img-src *" is kept twice rather than merged.
			filter.AddRange(new[] { "frame-ancestors 'none'", "img-src *" });
			ActionExecutedContext context = MvcHost.NewActionExecutedContext();
			filter.OnActionExecuted(context);
			Assert.Equal("default-src 'self'; style-src 'self' 'unsafe-inline';img-src *;frame-ancestors 'none';img-src *",
				context.HttpContext.Response.Headers["Content-Security-Policy"]);
		}
	}
}
