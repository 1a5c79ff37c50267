/*
 * Exposes three POST endpoints. Each binds its request model from the posted data, awaits the
 * matching method on the injected cloud support service and returns that result as JSON unchanged.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using SELTATIX.ObvoVo.Contracts;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public class CloudSupportController : Controller
    {
        // Service instances
        private readonly ICloudSupportService _cloudSupportService;

        // Constructors
        public CloudSupportController
        (
            ICloudSupportService cloudSupportService
        )
        {
            // This is the only constructor and it needs the service, so MVC can create the
            // controller only through a configured dependency resolver or controller factory.
            _cloudSupportService = cloudSupportService;
        }

        // Invoke cloud support activation
        [HttpPost]
        public async Task<JsonResult> ActivateSupport(CloudSupportActivateRequest req)
        {
            // There is no try/catch, so an exception from the service propagates to MVC's error
            // handling instead of becoming a JSON result.
            var result = await _cloudSupportService.ActivateSupport(req);
            // DenyGet makes the result refuse GET requests; together with [HttpPost] it repeats
            // that only POST is answered.
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        // Invoke host support (automated activation through host workstation)
        [HttpPost]
        public async Task<JsonResult> HostSupport(HostSupportRequest req)
        {
            var result = await _cloudSupportService.HostSupport(req);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        // Invoke host support (remote log-in into this instance)
        [HttpPost]
        public async Task<JsonResult> HostSupportLoggedIn(HostSupportLoggedInRequest req)
        {
            var result = await _cloudSupportService.HostSupportLoggedIn(req);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

    }
}
