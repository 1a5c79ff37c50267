/*
 * An MVC action filter that runs before the action and puts two links into the controller's
 * ViewBag: a help link and an example help link. Each link is the localized help base URL followed
 * by an id, and a default id is used when the attribute leaves its id empty.
 */
using System.Web.Mvc;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public class SiteHelpAttribute : ActionFilterAttribute
    {
        public string HelpId { get; set; }

        public string ExampleHelpId { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            filterContext.Controller.SetHelpUrl(HelpId);
            filterContext.Controller.SetExampleHelpUrl(ExampleHelpId);
        }
    }

    public static class SiteHelpAttributeHelper
    {
        public static void SetHelpUrl(this ControllerBase controller, string helpId)
        {
            if (string.IsNullOrEmpty(helpId))
            {
                // Both links use this same default id when none is given.
                helpId = "1007236";
            }
            controller.ViewBag.HelpUrl = GetHelpUrl(helpId);
        }

        public static void SetExampleHelpUrl(this ControllerBase controller, string exampleHelpId)
        {


            if (string.IsNullOrEmpty(exampleHelpId))
            {
                exampleHelpId = "1007236";
            }
            controller.ViewBag.ExampleHelpUrl = GetHelpUrl(exampleHelpId);
        }

        public static string GetHelpUrl(string helpId)
        {
            // Plain string concatenation, so the base URL must end exactly where the id begins.
            return Localizer.Loc.HelpUrl + helpId;
        }
    }
}
