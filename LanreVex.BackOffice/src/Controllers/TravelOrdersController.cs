/*
 * Serves the back-office travel-order screens: the grid page and its data feed, bulk and single
 * delete and copy, per-order status checks for those actions, PDF printing, and the lookup
 * endpoints that fill dropdowns. Each action reads the current user's permissions through
 * _authInfo and hands the work to the injected travel-order services and Pantheon API clients.
 * Every Pantheon call passes the user's PantheonWebApiToken. The status endpoints build the
 * messages for a pending delete or copy, while Delete and Copy pass the keys straight to the
 * service. Each order's PDF is built in GetPdfBytes, which picks a report service by localization
 * code, and the per-order PDFs are merged when several orders are printed.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.BackOffice.Models.TravelOrders;

using LanreVex_Data.Localizations;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using Granules = LanreVex.WebApi.Contracts.Enums.Granules;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Both attributes apply to every action. RedirectAuthorize joins the two permission constants
    /// into one comma-separated Roles string and also names the travel-order granule.
    /// </summary>
    [Authorize]
    [RedirectAuthorize(Roles = DENARPOTNAL + "," + DENARPNSS, Granules = Granules.TravelOrderGranule)]
    [SiteHelp(HelpId = "1000000297", ExampleHelpId = "1000003280")]
    public class TravelOrdersController : SeltatixController
    {
        /// <summary>
        /// Each dependency is set once in the constructor and only read afterwards. The HR, BA and
        /// MK report services are used only by GetPdfBytes, one for each of those localization
        /// codes.
        /// </summary>
        private readonly ITravelOrdersService _travelOrdersService;
        private readonly ITravelOrdersReportService _travelOrdersReportService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly ITravelOrdersHRReportService _travelOrdersHRReportService;
        private readonly ITravelOrdersBAReportService _travelOrdersBAReportService;
        private readonly ITravelOrdersMKReportService _travelOrdersMKReportService;
        private readonly IVehiclesService _vehicleService;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
        private readonly IEmployeesService _employeesService;


        public TravelOrdersController(IAuthInfo authInfo, ITravelOrdersService travelOrdersService,
            ITravelOrdersReportService travelOrdersReportService, IPantheonApiSysParamClient pantheonApiSysParamClient,
            ITravelOrdersHRReportService travelOrdersHRReportService, ITravelOrdersBAReportService travelOrdersBAReportService,
            ITravelOrdersMKReportService travelOrdersMKReportService, IVehiclesService vehicleService, 
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient, IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiCostDrvClient pantheonApiCostDrvClient, IEmployeesService employeesService) 
            : base(authInfo)
        {
            _travelOrdersService = travelOrdersService;
            _travelOrdersReportService = travelOrdersReportService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _travelOrdersHRReportService = travelOrdersHRReportService;
            _travelOrdersBAReportService = travelOrdersBAReportService;
            _travelOrdersMKReportService = travelOrdersMKReportService;
            _vehicleService = vehicleService;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
            _employeesService = employeesService;
        }

        [HttpGet]
        public async Task<ActionResult> Index() {
            // Loads the dropdown lists and the system parameters. The system parameters supply the
            // decimal places the grid uses for prices, values and quantities.
            var filterDropdownData = await _travelOrdersService.GetFilterDropdownData();
            var syspar = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var gridFilterModel = new TravelOrdersGridFilterModel();

            // A user who holds the granule but lacks this access string keeps only their own
            // employee entry. Take(1) keeps at most one match even if the worker code repeats. A
            // worker code with no match leaves the list empty.
            if (_authInfo.HasGranule(Granules.TravelOrderGranule) && !(_authInfo.CanAccess("DENARPOTNALPOTNAL")))
            {
                filterDropdownData.Employees = filterDropdownData.Employees.Where(x => x.WorkerCode == _authInfo.WorkerCode()).Take(1).ToList();
            }
            // data limitations
            filterDropdownData.Employees = filterDropdownData.Employees.Where(e => (_authInfo.WorkerCode() == e.WorkerCode && _authInfo.CanSelect(DENARPNSS)) || (_authInfo.WorkerCode() != e.WorkerCode && _authInfo.CanSelect(DENARPOTNAL))).ToList();

            gridFilterModel.TravelOrdersFilterData = filterDropdownData;
            gridFilterModel.DefaultDecimalPlacesPrice = syspar.DefaultDecimalPlacesPrice;
            gridFilterModel.DefaultDecimalPlacesValue = syspar.DefaultDecimalPlacesValue;
            gridFilterModel.DefaultDecimalPlacesQuantity = syspar.DefaultDecimalPlacesQuantity;

            // ReportTree is set only when Pantheon returns at least one print for this form;
            // otherwise the model keeps its default value.
            var pantheonPrints = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPotNalIzpisKriterij");
            if (pantheonPrints != null && pantheonPrints.Count > 0)
            {
                gridFilterModel.ReportTree = ReportsHelper.FormatReportTree(pantheonPrints, _authInfo);
            }            

            return View(gridFilterModel);
        }

        [HttpPost]
        public async Task<JsonResult> TravelOrdersList(TravelOrdersGridFilterModel filterModel)
        {
            // AutoMapper copies the posted filter fields into the paged request, and
            // DataTablesHelper then adds what it reads from the raw Request. The service receives
            // both the built request and the original filter model.
            TravelOrderPagedRequest searchModel = AutoMapper.Mapper.Map<TravelOrderPagedRequest>(filterModel);
            searchModel = DataTablesHelper.SetFilteringData(searchModel, Request);

            var response = await _travelOrdersService.GetTravelOrdersAsync(searchModel, filterModel);

            // Each row gets a formatted display key for the grid, and the raw AcKey stays in the
            // response alongside it.
            foreach (var travelOrder in response.data) {
                travelOrder.AcKeyDisplay = InvoiceHelper.FormatAcKey(travelOrder.AcKey);
            }

            return Json(response, JsonRequestBehavior.AllowGet);
        }


        [HttpPost]
        public async Task Delete(string[] acKeys)
        {
            // Each key whose delete fails is collected together with the service's error text.
            // Successful deletes leave no record here.
            var notDeletedList = new List<Tuple<string, string>>();

            // Keys are deleted one at a time in request order. A failure does not stop the loop,
            // so the remaining keys are still tried.
            foreach (var acKey in acKeys)
            {
                var result = await _travelOrdersService.DeleteTravelOrderAsync(acKey);
                
                if (result.IsDeleted == false)
                {
                    notDeletedList.Add(new Tuple<string, string>(acKey, result.Error));
                }
            }
            // The failures reach the next request through TempData as one string. Each Tuple
            // renders as (key, error), so two failures give text such as (k1, e1),(k2, e2).
            // Nothing is returned to the caller, and when nothing fails TempData is left
            // untouched.
            if (notDeletedList.Count() > 0) {
                this.TempData["NotDeletedTravelOrder"] = string.Join(",", notDeletedList);
            }            
        }

        [HttpPost]
        public async Task<ActionResult> DeleteOne(string acKey)
        {
            var result = await _travelOrdersService.DeleteTravelOrderAsync(acKey);
          
            // On success the user goes to an empty create form. On failure the user returns to
            // that order's edit page, with the delete flag and error text passed as route values.
            if (result.IsDeleted == true)
            {
                return RedirectToAction("Create", "TravelOrderAllData");
            }
            else {
                return RedirectToAction("Edit", "TravelOrderAllData", new {acKey, isDeleted = result.IsDeleted, error = result.Error});
            }          
        }

        [HttpGet]
        public async Task<JsonResult> GetDeleteStatus(string acKey)
        {
            TravelOrderDeleteResponse data = await GetDeleteStatusMessages(acKey);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDeleteStatuses(string acKeys)
        {
            // acKeys arrives as a single JSON array of strings rather than as repeated form
            // values, so it must be deserialized before use.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<string> deserializedData = serializer.Deserialize<List<string>>(acKeys);

            List<TravelOrderDeleteResponse> statuses = new List<TravelOrderDeleteResponse>();

            // Statuses are built one after another, each with its own service calls, and come back
            // in the same order as the keys.
            foreach (var insurance in deserializedData)
            {
                TravelOrderDeleteResponse data = await GetDeleteStatusMessages(insurance);
                statuses.Add(data);
            }

            return Json(statuses, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetCopyStatuses(string acKeys)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<string> deserializedData = serializer.Deserialize<List<string>>(acKeys);

            List<TravelOrderCopyStatus> statuses = new List<TravelOrderCopyStatus>();

            // Same pattern as the delete statuses: each key is checked in turn and the results
            // keep the input order.
            foreach (var insurance in deserializedData)
            {
                TravelOrderCopyStatus data = await GetCopyStatusMessages(insurance);
                statuses.Add(data);
            }

            return Json(statuses, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> Copy(string[] acKeys) {
            // One new key is added per source key, in source order, so the caller can pair the
            // results by position.
            List<string> copiedAcKeys = new List<string>();

            foreach(var acKey in acKeys) {
                string copiedAcKey = await _travelOrdersService.CopyTravelOrderAsync(acKey);
                copiedAcKeys.Add(copiedAcKey);
            }

             return Json(copiedAcKeys, JsonRequestBehavior.DenyGet);
        }

        public async Task<ActionResult> CopyOne(string acKey)
        {
            // Redirects straight to the edit page of the newly created order, using the key the
            // service returned.
            var copiedAcKey = await _travelOrdersService.CopyTravelOrderAsync(acKey);
            return RedirectToAction("Edit", "TravelOrderAllData", new { acKey = copiedAcKey });
        }

        [HttpGet]
        public async Task<ActionResult> PrintPDF(string acKey, Localization.Code? loc)
        {
           var bytes = await GetPdfBytes(acKey, loc);

            if (Response != null)
            {
                // The header asks the browser to show the PDF inline, with a file name built from
                // the localized travel-orders label and the key. The null check skips the header
                // when the controller has no Response object.
                Response.Headers.Add("Content-Disposition", "inline; filename=" + Localizer.Loc.TravelOrders + "_" + acKey + ".pdf");
            }

            return new FileContentResult(bytes, "application/pdf");
        }

        [HttpGet]
        public async Task<ActionResult> PrintMultiplePDF(string acKeys, Localization.Code? loc)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<string> deserializedData = serializer.Deserialize<List<string>>(acKeys);

            var pdfByteContent = new List<byte[]>();
            // Each order is rendered separately with the same localization. GetMultiBytes receives
            // the per-order byte arrays in key order.
            foreach (var insurance in deserializedData)
            {
                var data = await GetPdfBytes(insurance, loc);
                pdfByteContent.Add(data);
            }

            var mergedBytes = _travelOrdersReportService.GetMultiBytes(pdfByteContent);

            if (Response != null)
            {
                Response.Headers.Add("Content-Disposition", "inline; filename=" + Localizer.Loc.TravelOrders + ".pdf");
            }

            return new FileContentResult(mergedBytes, "application/pdf");
        }

        /// <summary>
        /// Picks the report by localization code. HR and BA render from the loaded order and the
        /// system parameters, and BA also adds the report costs. MK renders from the key alone. Any
        /// other code, including null, takes the default path, which first replaces DailyAllows
        /// with the service's recalculated list, so the report uses that list.
        /// </summary>
        public async Task<byte[]> GetPdfBytes(string acKey, Localization.Code? loc)
        {
            var items = await _travelOrdersService.GetTravelOrderAllDataAsync(acKey);
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
                       
            if (loc == Localization.Code.HR) {
                return await _travelOrdersHRReportService.GetBytes(items, sysParams);
            }
            else if (loc == Localization.Code.BA) {
                var costs = await _travelOrdersService.GetReportCosts(acKey);
                return await _travelOrdersBAReportService.GetBytes(items, sysParams, costs);
            }
            else if (loc == Localization.Code.MK) {
                return await _travelOrdersMKReportService.GetBytes(acKey);
            }
            else {
                var calc = await _travelOrdersService.GetReportDailyAllowCost(acKey, items.DailyAllows);
                items.DailyAllows = calc;
                return await _travelOrdersReportService.GetBytes(items, sysParams);
            }
        }

        [HttpGet]
        public async Task<decimal> GetFxRate(string currency, DateTime date) {
            return await _travelOrdersService.GetFxRate(currency, date);
        }

        [HttpPut]
        public async Task<JsonResult> UpdateTravelOrderHeader(TravelOrder travelOrderHeader) {
            var response = await _travelOrdersService.UpdateTravelOrderHeader(travelOrderHeader);
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// True only when the user lacks DENARPOTNAL access but has DENARPNSS access.
        /// </summary>
        public Boolean IsOnlyOwnDataAccess() {
            return (!_authInfo.CanAccess(DENARPOTNAL) && _authInfo.CanAccess(DENARPNSS));
        }

        public async Task<ActionResult> Print(TravelOrdersPrintRequest filterModel)
        {
            var response = await _travelOrdersService.Print(filterModel);

            // A null result from an action makes MVC write an empty response.
            if (response == null)
            {
                return null;
            }

            // With no error, the PDF bytes are sent as a base64 string inside JSON. MaxJsonLength
            // is raised to Int32.MaxValue so large documents are not rejected by the serializer's
            // default limit. With an error, the whole response object is returned as JSON instead.
            if (string.IsNullOrEmpty(response.Error))
            {
                if (Response != null)
                {
                    // The file name combines a timestamp in dd_MM_yyyy_HH_mm_ss form with the
                    // current user's id, so repeated prints get distinct names.
                    Response.Headers.Add("Content-Disposition", $"inline; filename=TravelOrders_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}_{CurrentUser.Id}.pdf");
                }

                return new JsonResult
                {
                    Data = Convert.ToBase64String(response.Stream),
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }
            else
            {
                return Json(response, JsonRequestBehavior.DenyGet);
            }
        }

        public async Task<ActionResult> TravelOrdersPrint(string employee, string carRegNo, string status) {
            // Gathers all the lookup data for the print-criteria form, awaiting each call in turn.
            var filterData = await _travelOrdersService.GetFilterDropdownData();
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var costDrvList = await _pantheonApiCostDrvClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, new SearchCostDrvRequest() { Search = null, Department = null });
            var departments = await _employeesService.FilterDepartments(null);
            var printFilterData = await _travelOrdersService.GetTravelOrdersPrintFilterData();
            var irekItems = TravelOrdersPrintHelper.GetIREKLookupItems();

            // data limitations
            if (!(_authInfo.CanAccess("DENARPOTNALIZPISI")) && _authInfo.CanAccess("DENARPNSSIZPISI"))
            {
                filterData.Employees = filterData.Employees.Where(x => x.WorkerCode == _authInfo.WorkerCode()).Take(1).ToList();
            }

            // The user's last saved print choice for this form is copied only when it is
            // non-empty; otherwise the model keeps its default.
            string lastPrint = await _pantheonApiTPaReportsClient.GetLastReportPrintForUserAsync(CurrentUser.PantheonWebApiToken, "PotNalIzpisKriterij_fVrsta");
            var model = new TravelOrdersPrintFilterModel();
            if (!string.IsNullOrEmpty(lastPrint))
            {
                model.LastPrint = lastPrint;
            }
            model.Employees = filterData.Employees;
            model.Statuses = filterData.Statuses;
            model.Vehicles = filterData.Vehicles;
            model.ExpenseTypes = printFilterData.ExpenseTypes;
            model.DocTypes = filterData.DocTypes;
            // Countries, cost carriers and departments use the same property for both value and
            // text, so the selected value equals the label shown. Only IREKItems keep Key and Name
            // separate.
            model.Countries = new SelectList(countries, "Country", "Country", null);
            model.CostCarriers = new SelectList(costDrvList, "CostDrv", "CostDrv", null);
            model.Departments = new SelectList(departments, "NazivWhere", "NazivWhere", null);
            model.IREKItems = new SelectList(irekItems, "Key", "Name", null);
            var pantheonPrints = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPotNalIzpisKriterij");
            if (pantheonPrints != null && pantheonPrints.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(pantheonPrints, _authInfo);
            }
            return View(model);
        }

        [HttpGet]
        public async Task<string> VehiclesDropdownValues(string searchTerm, string filterBy)
        {
            // The dropdown endpoints return a Newtonsoft-serialized string instead of a
            // JsonResult, so the response body is the JSON text itself.
            return JsonConvert.SerializeObject(await _vehicleService.VehiclesDropdownValues(searchTerm, filterBy));
        }

        public async Task<JsonResult> GetNotes(string acKey, string searchTerm = "")
        {
            var data = await _travelOrdersService.GetNotes(acKey, searchTerm);
            return Json(data, JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> GetDepartments()
        {
            // Projects the departments into id/text pairs, with both fields set to AcSubject.
            var returnValue = (await _travelOrdersService.GetDepartments()).Select(s => new { id = s.AcSubject, text = s.AcSubject });
            return Json(returnValue, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<string> StatusDropDownValues(string docType, string searchTerm = "")
        {
            return JsonConvert.SerializeObject(await _travelOrdersService.StatusDropdownValues(docType, searchTerm));
        }

        [HttpGet]
        public async Task<string> ApproversDropdownValues(string searchTerm)
        {
            return JsonConvert.SerializeObject(await _travelOrdersService.ApproversDropdownValues(searchTerm));
        }

        [HttpGet]
        public async Task<string> EmployeeDropDownValues(string docType, string searchTerm = "", string filterBy = "", Boolean isMobile = false)
        {
            return JsonConvert.SerializeObject(await _travelOrdersService.EmployeeDropDownValues(docType, searchTerm, filterBy, isMobile));
        }

        [HttpGet]
        public async Task<string> GetTravelOrdersKeysLookupItems(string searchTerm = "")
        {
            return JsonConvert.SerializeObject(await _travelOrdersService.GetTravelOrdersKeysLookupItems(searchTerm));
        }

        private async Task<TravelOrderCopyStatus> GetCopyStatusMessages(string acKey)
        {
            var data = new TravelOrderCopyStatus();

            var travelOrder = await _travelOrdersService.GetTravelOrderAsync(acKey);
            var acKeyDisplay = InvoiceHelper.FormatAcKey(acKey);

            // data limitations
            if (!_authInfo.TravelOrdersPermission(PermissionLevel.Write, travelOrder.DocumentType, travelOrder.Worker)) {
                data.Message = string.Format(Localizer.Loc.YouAreNotAllowedToCopyTravelOrder, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeCopied = false;
            } else {
                data.CanBeCopied = true;
            }

            data.AcKey = acKey;
            data.AcKeyDisplay = acKeyDisplay;
            return data;
        }

        private async Task<TravelOrderDeleteResponse> GetDeleteStatusMessages(string acKey)
        {
            // The service supplies the posted, cash-flow, pay-order and confirmed flags. This
            // method turns them into a message and a CanBeDeleted decision.
            var data = await _travelOrdersService.GetDeleteStatus(acKey);
            string acKeyDisplay = InvoiceHelper.FormatAcKey(acKey);

            // data limitations
            var travelOrder = await _travelOrdersService.GetTravelOrderAsync(acKey);
            // The permission check runs first and returns at once, so an order the user may not
            // delete gets the permission message even if it is also posted. This early return also
            // leaves AcKey and AcKeyDisplay as the service set them.
            if (!_authInfo.TravelOrdersDeleteRecord(travelOrder.DocumentType, travelOrder.Date, travelOrder.Worker)) {
                data.Message = string.Format(Localizer.Loc.YouAreNotAllowedToDeleteTravelOrder, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeDeleted = false;
                return data;
            }

            // The checks run in a fixed order: posted, cash flow, pay order, then confirmed, and
            // only the first flag that is true decides the message. Posted, cash-flow and
            // pay-order orders cannot be deleted. A confirmed order can be deleted, but its
            // message is flagged for display.
            if (data.IsPosted)
            {
                data.Message = string.Format(Localizer.Loc.YouShouldNotModifyDocument, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeDeleted = false;
            }
            else if (data.IsCashFlow)
            {
                data.Message = string.Format(Localizer.Loc.YouCanNotDeleteTravelOrderCashFlow, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeDeleted = false;
            }
            else if (data.IsPayOrder)
            {
                data.Message = string.Format(Localizer.Loc.YouCanNotDeleteTravelOrderPayOrder, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeDeleted = false;
            }
            else if (data.IsConfirmed)
            {
                data.Message = string.Format(Localizer.Loc.DocumentIsAlreadyConfirmedContinue, acKeyDisplay);
                data.DisplayMessage = true;
                data.CanBeDeleted = true;
            }
            else
            {
                // An ordinary deletable order gets the generic confirmation text. DisplayMessage
                // is false here, unlike every blocked or confirmed case above.
                data.Message = Localizer.Loc.AreYouSure;
                data.DisplayMessage = false;
                data.CanBeDeleted = true;
            }

            data.AcKey = acKey;
            data.AcKeyDisplay = acKeyDisplay;
            return data;
        }

        [HttpGet]
        public async Task<string> WorkersActiveJobsDropdownValues(string searchTerm = "", string filterBy = "")
        {
            // Follows the same string-serialized pattern as the other dropdown endpoints, passing
            // the search term and filter through unchanged.
            return JsonConvert.SerializeObject(await _travelOrdersService.WorkersActiveJobsDropdownValues(searchTerm, filterBy));
        }

    }
}
