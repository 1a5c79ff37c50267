/*
 * Renders the generic error page and a 404 page under RedirectAuthorize; the 404 page receives the
 * requested URL.
 */
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize]
    public class ErrorController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        public ActionResult Error404(string requestedUrl)
        {
            // Exposed to the view through ViewBag; null when the query has no requestedUrl.
            ViewBag.RequestedUrl = requestedUrl;
            return View();
        }
    }
}
