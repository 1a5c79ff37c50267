/*
 * Serves a single GET endpoint that fetches a PaFillSales object through the injected client,
 * using the signed-in user's Pantheon web API token, and returns it unmapped as JSON.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Models;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class SetFillSalesController : Controller
    {
        private readonly IPantheonApiTHeSetFillSalesClient _pantheonApiTHeSetFillSalesClient;

        public SetFillSalesController(IPantheonApiTHeSetFillSalesClient pantheonApiTHeSetFillSalesClient)
        {
            _pantheonApiTHeSetFillSalesClient = pantheonApiTHeSetFillSalesClient;
        }

        [HttpGet]
        public async Task<JsonResult> Get()
        {
            PaFillSales resut =await _pantheonApiTHeSetFillSalesClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // AllowGet is needed because the action answers GET; with the default DenyGet, MVC
            // throws instead of returning the data.
            return Json(resut, JsonRequestBehavior.AllowGet);
        }

    }
}
