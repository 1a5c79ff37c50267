/*
 * Returns, as JSON that GET requests may receive, the title and URL of the first host-upgrade news
 * item. When the app is configured as host, the item comes from the host-wide news. Otherwise it
 * comes from the database news for the given host, and only when a host is supplied. If nothing is
 * found, the notification carries only the host.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    public class PaNewsController : Controller
    {
        private readonly IPaNewsService _paNewsService;

        public PaNewsController(IPaNewsService paNewsService)
        {
            _paNewsService = paNewsService;
        }

        [HttpGet]
        public async Task<JsonResult> GetHostUpgradeNews(string host)
        {
            // A missing IsHost setting converts to false, which selects the per-host branch; a
            // value that is neither true nor false throws.
            var isHost = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsHost"));
            List<PaNews> items = null;

            if (isHost)
            {
                items = await _paNewsService.GetHostUpgradeNews();
            }
            else if(!string.IsNullOrEmpty(host))
            {
                items = await _paNewsService.GetDbHostUpgradeNews(host);
            }

            if (items != null && items.Count > 0)
            {
                var item = items.FirstOrDefault();
                return Json(new HostUpgradeNotification {Message = item.Title, URL = item.URL, Host = host }, JsonRequestBehavior.AllowGet);
            }

            return Json(new HostUpgradeNotification { Host = host }, JsonRequestBehavior.AllowGet);
        }
    }
}
