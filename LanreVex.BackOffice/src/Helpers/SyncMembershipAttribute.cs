/*
 * An MVC action filter that lets the action run only when the session's "PASync-Authentication"
 * value equals the configured sync password. A missing or different value redirects to the Boss
 * controller's Password action.
 */
using LanreVex.BackOffice.Controllers;
using static LanreVex_Data.Configuration.POSConfig;
using System.Web.Mvc;
using System.Web.Routing;

namespace LanreVex.BackOffice.Helpers
{
    public class SyncMembershipAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var pass = WebPOSConfig.PASync.Password;
            if (filterContext.HttpContext.Session["PASync-Authentication"] == null || (string)filterContext.HttpContext.Session["PASync-Authentication"] != pass)
            {
                filterContext.Result = new RedirectToRouteResult(
                                              new RouteValueDictionary { 
                                                { "controller", "Boss" },
                                                { "action", nameof(BossController.Password)} 
                                              });
                // Assigning Result already makes MVC skip the action, and the redirect is also
                // executed at once on the controller context.
                filterContext.Result.ExecuteResult(filterContext.Controller.ControllerContext);
            }
        }
    }
}
