/*
 * Builds the minimum ASP.NET MVC objects a test needs without a web server: an HttpContext over a
 * fake request and an in-memory response, and then an ActionExecutedContext or an HtmlHelper on
 * top of it. Both builders use EmptyController; the HtmlHelper also needs a view, the container's
 * view data and temp data.
 */
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ApplicationCatalogue.Tests
{
	/// <summary>Does the web host's part: a request, a response and the MVC contexts over them</summary>
	internal static class MvcHost
	{
		/// <summary>
		/// The response writes to a StringWriter, so anything rendered stays in memory.
		/// </summary>
		public static HttpContextBase NewHttpContext() =>
			new HttpContextWrapper(new HttpContext(new HttpRequest("index.html", "http://localhost/", ""), new HttpResponse(new StringWriter())));

		public static ActionExecutedContext NewActionExecutedContext()
		{
			ControllerContext controller = new ControllerContext(NewHttpContext(), new RouteData(), new EmptyController());
			// The action descriptor reflects on EmptyController.Index; the context is not
			// cancelled and carries no exception.
			return new ActionExecutedContext(controller, new ReflectedActionDescriptor(typeof(EmptyController).GetMethod("Index"), "Index",
				new ReflectedControllerDescriptor(typeof(EmptyController))), false, null);
		}

		public static HtmlHelper NewHtmlHelper(IViewDataContainer Container)
		{
			ControllerContext controller = new ControllerContext(NewHttpContext(), new RouteData(), new EmptyController());
			ViewContext view = new ViewContext(controller, new EmptyView(), Container.ViewData, new TempDataDictionary(), new StringWriter());
			return new HtmlHelper(view, Container);
		}

		/// <summary>
		/// Index must stay public, because GetMethod without binding flags finds only public
		/// methods.
		/// </summary>
		public class EmptyController : Controller
		{
			public ActionResult Index() => new EmptyResult();
		}

		/// <summary>
		/// A ViewContext needs some IView, so this one renders nothing.
		/// </summary>
		private class EmptyView : IView
		{
			public void Render(ViewContext ViewContext, TextWriter Writer)
			{
			}
		}

		/// <summary>
		/// A concrete WebViewPage that serves as the view-data container; Execute is empty because
		/// nothing renders the page.
		/// </summary>
		public class Page : WebViewPage
		{
			public override void Execute()
			{
			}
		}
	}
}
