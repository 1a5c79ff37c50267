/*
 * Serves cost-driver lookups for client-side typeahead and select widgets. Both actions send the
 * search text and department, with the current user's token, to the cost-driver API client. They
 * map the results to CostDrvTypeaheadViewModel and return JSON: one adds localized column labels
 * and answers POST only, the other returns Id/Text pairs and is open to GET.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.WebApi.Contracts;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    public class CostDrvController : Controller
    {
        private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
        public CostDrvController(IPantheonApiCostDrvClient pantheonApiCostDrvClient)
        {
            _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
        }

        public async Task<JsonResult> SearchCostDrv(string search, string department)
        {
            var result = Mapper.Map<System.Collections.Generic.List<CostDrvTypeaheadViewModel>>(
                await _pantheonApiCostDrvClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, new SearchCostDrvRequest() { Search = search, Department = department }));
            // One anonymous label object is built per request and attached to every item, so the
            // widget can title its columns in the user's language.
            var localization = new 
            { 
                CostCarrier= Localizer.Loc.CostCarrier,
                Title = Localizer.Loc.Title,
                Group = Localizer.Loc.Group,
                Status = Localizer.Loc.Status
            };
            return Json(result.Select(s => { s.Localization = localization; return s; }), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> GetCostDrv(string searchTerm, string department)
        {
            // Starts as a single blank Id/Text entry, which is what the caller gets if the mapped
            // response is null.
            var result = new List<dynamic>() { new {Id = "",Text = "" } };
            var resultResponse = 
                Mapper.Map<System.Collections.Generic.List<CostDrvTypeaheadViewModel>>(
                    await _pantheonApiCostDrvClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, new SearchCostDrvRequest() { Search = searchTerm, Department = department }));
            if (resultResponse != null)
            {
                // Id fills both Id and Text, so the option label shows the code itself.
                result = resultResponse?.Select(s => new { Id = s.Id, Text = s.Id })
                    .ToList<dynamic>();
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
