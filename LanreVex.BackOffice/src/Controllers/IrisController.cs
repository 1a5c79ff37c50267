/*
 * Returns the Iris service's record for a given id as JSON to an authorised caller.
 */
using LanreVex.BackOffice.Services.Interfaces;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class IrisController : Controller
    {
        private readonly IIrisService _irisService;

        public IrisController(IIrisService irisService)
        {
            _irisService = irisService;
        }

        [HttpGet]
        public async Task<JsonResult> Get(int irisId)
        {
            var result = await _irisService.Get(irisId);
            // AllowGet is required because MVC's Json refuses GET requests by default.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
