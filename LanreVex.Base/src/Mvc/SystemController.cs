/*
 * Returns the shared localizer's client-side localization text unchanged as the body of a content
 * response.
 */
using LanreVex_Data.Localizations;
using System.Web.Mvc;

namespace LanreVex.Base.Mvc
{
    public class SystemController:Controller
    {
        public ActionResult JSLocalization()
        {
            return Content(Localizer.Loc.GetClientLocalization());
        }
    }
}
