/*
 * An MVC action filter that runs before the action and stores a video help link in
 * ViewBag.VideoHelpUrl. The link is the localized video help base URL followed by the attribute's
 * id, or by a default id when that is empty.
 */
using System.Web.Mvc;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public class SiteVideoHelpAttribute : ActionFilterAttribute
    {
        public string VideoHelpId { get; set; }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            filterContext.Controller.SetVideoHelpUrl(VideoHelpId);
        }
    }

    public static class SiteVideoHelpAttributeHelper
    {
        public static void SetVideoHelpUrl(this ControllerBase controller, string videoHelpId)
        {
            if (string.IsNullOrEmpty(videoHelpId))
            {
                videoHelpId = "1007236";
            }
            controller.ViewBag.VideoHelpUrl = GetVidoHelpUrl(videoHelpId);
        }

        public static string GetVidoHelpUrl(string videoHelpId)
        {
            return Localizer.Loc.VideoHelpUrl + videoHelpId;

        }
    }
}
