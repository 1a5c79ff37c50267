/*
 * Returns three application settings from the config file's appSettings section as JSON to
 * signed-in users, turning two of them into booleans.
 */
using System.Web.Mvc;
using System.Configuration;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class AppSettingsController : Controller
    {
        [HttpGet]
        public JsonResult Get()
        {
            return Json
            (
                new
                {
                    IsAutoTest = ConfigurationManager.AppSettings.Get("IsAutoTest") == "true",
                    IsHost = ConfigurationManager.AppSettings.Get("IsHost") == "true",
                    AionScriptUrl = ConfigurationManager.AppSettings.Get("AionScriptUrl")
                },
                JsonRequestBehavior.AllowGet
            );
        }
    }
}
