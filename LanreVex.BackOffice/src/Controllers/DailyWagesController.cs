/*
 * Serves the daily wage pages and their JSON endpoints, and hands every data operation to
 * IDailyWagesService. Listing and mutating actions first ask _authInfo for an access, update or
 * delete permission before calling the service. Index, the Create form and Edit render views, and
 * Edit reuses the "Create" view with a loaded record. The import actions also pass the current
 * user's Pantheon Web API token to the service. Service results are mostly returned to the client
 * unchanged as JSON.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Permission checks are made inside each action through _authInfo from SeltatixController, not by
    /// attributes.
    /// </summary>
    [SiteHelp(HelpId = "1000002890")]
    public class DailyWagesController : SeltatixController
    {
        /// <summary>
        /// Set once by the constructor; each action below that reads or changes daily wages calls
        /// this service.
        /// </summary>
        private readonly IDailyWagesService _dailyWagesService;

        public DailyWagesController(IAuthInfo authInfo, IDailyWagesService dailyWagesService) : base(authInfo)
        {
            _dailyWagesService = dailyWagesService;
        }

        public async Task<ActionResult> Index()
        {
            // The view model is filled here only with the mileage data from the service.
            var viewModel = new LanreVex.BackOffice.Models.DailyWagesViewModel() { Mileage = await _dailyWagesService.GetMileage() };
            return View(viewModel);
        }

        [HttpPost]
        public async Task<JsonResult> DailyWagesList(LanreVex.BackOffice.Models.DailyWagesViewModel filterModel)
        {
            // The denial is a normal JSON body, so it is sent with a success status code and the
            // client has to check the success field itself.
            if (!_authInfo.CanAccessSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            // The posted filter model is first mapped to a PagedRequest by AutoMapper, and then
            // filtering data read from the current HTTP request is applied to it.
            var request = Mapper.Map<PagedRequest>(filterModel);
            var filter = DataTablesHelper.SetFilteringData(request, Request);

            var result = await _dailyWagesService.GetAllDailyWages(filter);

            // DailyWage is both the source and the target type, so rows are passed through without
            // projection, and filterModel supplies the request values the DataTables response
            // echoes back.
            var results = DataTablesHelper.GenerateDataTablesResponse<DailyWage, DailyWage>(result, filterModel, null);

            // DenyGet matches the HttpPost attribute: MVC refuses to serialize this result for a
            // GET request.
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        public ActionResult Create()
        {
            // A blank DailyWageDetails opens the shared form empty, and Edit fills the same view
            // with a stored record.
            return View(new DailyWageDetails());
        }

        [HttpPost]
        public async Task<ActionResult> Create(DailyWageDetails dailyWage)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

           var result = await _dailyWagesService.AddDailyWage(dailyWage);

            // On success the client receives a URL string for Index, with DailyAllow as the
            // customCode route value, instead of the result object; on failure it receives the
            // service result.
            if (result.Status == true)
            {
                var url = Url.Action("Index", "DailyWages", new { customCode = dailyWage.DailyAllow });
                return Json(url);
            }

            return Json(result);
        }

        public async Task<ActionResult> Edit(string dailyWageCode)
        {
            var result = await _dailyWagesService.GetDailyWageByCode(dailyWageCode);
            // The "Create" view is named explicitly, so editing reuses the creation form.
            return View("Create", result);
        }

        [HttpPut]
        public async Task<ActionResult> Update(DailyWageDetails dailyWage)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.UpdateDailyWage(dailyWage);
            return Json(result);
        }

        [HttpPost]
        public async Task<JsonResult> Delete(string dailyWageCode)
        {
            if (!_authInfo.CanDeleteSetDailyWages())
                return null;

            var result = await _dailyWagesService.DeleteDailyWage(dailyWageCode);
            return Json(result);
        }

        [HttpPost]
        public async Task<JsonResult> AddDailyWageValue(DailyWageValue dailyWageValue)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.AddDailyWageValue(dailyWageValue);
            return Json(result);
        }

        [HttpPut]
        public async Task<JsonResult> UpdateDailyWageValue(UpdateDailyWageValue model)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.UpdateDailyWageValue(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteDailyWageValue(DeleteDailyWageValue model)
        {
            if (!_authInfo.CanDeleteSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.DeleteDailyWageValue(model);
            return Json(result);
        }
        
        [HttpPost]
        public async Task<JsonResult> AddMileage(Mileage mileage)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.AddMileage(mileage);
            return Json(result);
        }

        [HttpPut]
        public async Task<JsonResult> UpdateMileage(UpdateMileage model)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.UpdateMileage(model);
            return Json(result);
        }

        [HttpDelete]
        public async Task<JsonResult> DeleteMileage(DeleteMileage model)
        {
            if (!_authInfo.CanDeleteSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            var result = await _dailyWagesService.DeleteMileage(model);
            return Json(result);
        }

        [HttpGet]
        public async Task<ActionResult> GetImportDailyWages(int inputType, string localization)
        {
            if (!_authInfo.CanAccessSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" }, JsonRequestBehavior.AllowGet);

            // The current user's Pantheon Web API token goes to the service together with the
            // input type and localization.
            var result = await _dailyWagesService.GetImportDailyWages(CurrentUser.PantheonWebApiToken, inputType, localization);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> ImportDailyWages(ImportDailyWagesRequest data)
        {
            if (!_authInfo.CanUpdateSetDailyWages())
                return Json(new { success = false, message = "NO_PERMISSIONS" });

            // The import request is passed on unchanged with the same user token; the service
            // result becomes the JSON body.
            var result = await _dailyWagesService.ImportDailyWages(CurrentUser.PantheonWebApiToken, data);

            return Json(result);
        }
    }
}
