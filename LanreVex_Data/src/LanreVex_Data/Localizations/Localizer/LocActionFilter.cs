/*
 * Before each MVC action, switches the static language and localization to the LangID and LocID
 * request values when those values parse and differ from the current ones. It then calls
 * SetLanguage again with the current language regardless.
 */
using SELTATIX.Contracts.Enums;
using System.Web;
using System.Web.Mvc;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public class LocActionFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            Lang.Code lCode;
            if (HttpContext.Current.Request["LangID"] != null && Lang.TryParse(HttpContext.Current.Request["LangID"], out lCode))
            {
                if (Loc.CurrentLanguage != lCode) Loc.SetLanguage(lCode, true);
            }

            Localization.Code lcCode;
            if (HttpContext.Current.Request["LocID"] != null && Localization.TryParse(HttpContext.Current.Request["LocID"], out lcCode))
            {
                if (Loc.CurrentLocalization != lcCode) Loc.SetLocalization(lcCode, true);
            }

            // Runs even when neither request value was present.
            Loc.SetLanguage(Loc.CurrentLanguage, true);

            base.OnActionExecuting(filterContext);
        }
    }
}
}
