/*
 * MVC controller behind the travel order editing screen. It renders the shared Edit view for new
 * and existing orders and serves the JSON and partial-view endpoints that page calls for
 * distances, expenses, attachments, totals and dropdowns. Create (GET), the failed Create (POST)
 * and Edit all call SetModalPrerequisites first, because the Edit view reads the country, currency
 * and payment lists from ViewBag. A successful Create (POST) redirects to Edit with the new AcKey.
 * Most work is passed to injected services and Pantheon API clients, and each client call carries
 * the current user's PantheonWebApiToken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Loc = LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action below inherits these attributes. The caller must be authenticated and must also
    /// pass RedirectAuthorize with the listed roles and the GR_TO granule.
    /// </summary>
    [SiteHelp(HelpId = "1000000297", ExampleHelpId = "1000003279")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENARPOTNAL,DENARPNSS", Granules = "GR_TO")]
    public class TravelOrderAllDataController : SeltatixController
    {
        private readonly ITravelOrderAllDataService _travelOrderAllDataService;
        private readonly ITravelOrdersExpensesService _travelOrdersExpensesService;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly ITravelOrdersDistancesService _travelOrdersDistancesService;
        private readonly ITravelOrdersService _travelOrdersService;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly ISubjectsService _subjectService;
        private readonly IPantheonApiTaskClient _pantheonApiTaskClient;

        /// <summary>
        /// authInfo is handed to the base constructor. Every other dependency is stored in a
        /// readonly field and reused by all actions of this controller instance.
        /// </summary>
        public TravelOrderAllDataController(IAuthInfo authInfo, ITravelOrderAllDataService travelOrderAllDataService, 
            IPantheonApiCountryClient pantheonApiCountryClient, IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient, 
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient, IPantheonApiCurrencyClient pantheonApiCurrencyClient, 
            ITravelOrdersDistancesService travelOrdersDistancesService, ITravelOrdersService travelOrdersService, 
            IPantheonApiEmployeeClient pantheonApiEmployeeClient, IPantheonApiTPaReportsClient pantheonApiTPaReportsClient, 
            ISubjectsService subjectService, ITravelOrdersExpensesService travelOrdersExpensesService, 
            IPantheonApiTaskClient pantheonApiTaskClient)
            : base(authInfo)
        {
            _travelOrderAllDataService = travelOrderAllDataService;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _travelOrdersDistancesService = travelOrdersDistancesService;
            _travelOrdersService = travelOrdersService;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _subjectService = subjectService;
            _travelOrdersExpensesService = travelOrdersExpensesService;
            _pantheonApiTaskClient = pantheonApiTaskClient;
        }

        // GET: TravelOrderAllData
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Shows an unsaved order in the Edit view, filled with defaults for the optional document
        /// type; a null selectedDocType is passed to the service unchanged. The write permission is
        /// worked out from the document type and worker of those defaults.
        /// </summary>
        public async Task<ActionResult> Create(string selectedDocType = null)
        {
            TravelOrderAllData travelOrder = await _travelOrderAllDataService.GetTravelOrderDefaults(selectedDocType);
            await SetModalPrerequisites();
            ViewBag.UserHasTravelOrdersPermission = _authInfo.TravelOrdersPermission
                (Permissions.PermissionLevel.Write, travelOrder.Header.DocumentType, travelOrder.Header.Worker);

            return View("Edit", travelOrder);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this post, so fields
        /// containing markup-like text are bound rather than rejected.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public async Task<ActionResult> Create(TravelOrderAllData travelOrderAllData)
        {
            // When validation fails, the ViewBag lookup lists are rebuilt because they do not
            // survive a postback. The posted data is then shown again in Edit, together with the
            // ModelState error added by ValidateTravelOrder.
            if (!ValidateTravelOrder(travelOrderAllData))
            {
                await SetModalPrerequisites();
                ViewBag.UserHasTravelOrdersPermission = _authInfo.TravelOrdersPermission(Permissions.PermissionLevel.Write, travelOrderAllData.Header.DocumentType, travelOrderAllData.Header.Worker);
                return View("Edit", travelOrderAllData);
            }

            // A new distance is created only when NewDistance is present and has a non-empty Node.
            // The service returns a replacement TravelOrderAllData, and that object is what gets
            // saved next. The flag is passed on to Edit, where it drives ViewBag.MaxOrdinal.
            var isNewDistance = false;
            if (travelOrderAllData.NewDistance != null && !string.IsNullOrEmpty(travelOrderAllData.NewDistance.Node))
            {
                travelOrderAllData = await _travelOrderAllDataService.CreateNewDistance(travelOrderAllData);
                isNewDistance = true;
            }

            TravelOrderSaveStatus savedTravelOrderData = await _travelOrderAllDataService.CreateTravelOrder(travelOrderAllData);

            // A null save status sends the user to a blank Create page, and the posted data is not
            // kept.
            if (savedTravelOrderData == null)
                return RedirectToAction("Create");

            return RedirectToAction("Edit", new
            {
                acKey = savedTravelOrderData.AcKey,
                isNewDistance = isNewDistance,
                toDocTab = true
            });

        }

        /// <summary>
        /// Loads an existing order by acKey. The optional flags decide which tab opens, whether the
        /// newest distance is marked, whether AcKeyInUse is kept, and whether a workflow task is
        /// attached.
        /// </summary>
        public async Task<ActionResult> Edit(string acKey, bool isNewDistance = false, bool toDocTab = false,
            bool fromCreate = false, int? taskId = null)
        {
            TravelOrderAllData travelOrder = await _travelOrderAllDataService.GetTravelOrderEditData(acKey);

            // MaxOrdinal stays 0 unless isNewDistance is set and the order has more than one
            // distance. The Count() > 1 check also guards First(). Example: with ordinals 1, 2 and
            // 3 and isNewDistance true, MaxOrdinal becomes 3; with only one distance it stays 0.
            ViewBag.MaxOrdinal = 0;

            if (travelOrder.Distances.Count() > 1 && isNewDistance)
            {
                var newDistance = travelOrder.Distances
                    .OrderByDescending(s => s.OrdinalNumber)
                    .First();

                ViewBag.MaxOrdinal = newDistance?.OrdinalNumber ?? 0;
            }


            //Prerequisites for Distances Modal and Distance Grid
            await SetModalPrerequisites();

            travelOrder.RedirectToDocumentTab = toDocTab;
            ViewBag.FromCreate = fromCreate;
            ViewBag.Legislation = travelOrder.Header.WorkerLegislation;

            ViewBag.UserHasTravelOrdersPermission = _authInfo.TravelOrdersPermission(Permissions.PermissionLevel.Write
                , travelOrder.Header.DocumentType, travelOrder.Header.Worker);

            // AcKeyInUse is cleared unless the request came from the create flow, so only that
            // path keeps the value the service returned.
            if (!fromCreate)
                travelOrder.AcKeyInUse = string.Empty;

            // The report tree for the form key TPotNalIzpisKriterij is formatted against the
            // user's auth info before it is attached to the header.
            List<ReportTree> reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPotNalIzpisKriterij");
            travelOrder.Header.ReportTree = ReportsHelper.FormatReportTree(reportTree, _authInfo);

            // ActiveTask is set only when a taskId is given and the API returns a task; otherwise
            // the header keeps whatever the service loaded. A null DocumentQId becomes 0, a null
            // Comment becomes an empty string, and TaskType is always "W".
            if (taskId.HasValue)
            {
                PaTask task = await _pantheonApiTaskClient.GetTaskAsync(CurrentUser.PantheonWebApiToken, taskId.Value);
                if (task != null)
                {
                    travelOrder.Header.ActiveTask = new TravelOrderTask
                    {
                        TaskId = task.Id,
                        TaskUserId = task.UserId,
                        DocumentKey = task.DocumentKey,
                        DocumentQid = task.DocumentQId ?? 0,
                        Comment = task.Comment == null ? string.Empty : task.Comment,
                        AvailableActions = task.Actions,
                        WorkflowInstanceKey = task.WorkflowInstanceKey,
                        TaskType = "W",
                        IsCompleted = task.IsTaskCompleted
                    };
                }
            }

            return View("Edit", travelOrder);
        }

        /// <summary>
        /// Three steps run in order. The posted data is mapped, a distance is built with a null
        /// position, and that result goes to CreateDistanceWithDailyAllow. Only the final distance
        /// is returned as JSON.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> CreateDistance(TravelOrderAllData travelOrderAllData)
        {
            travelOrderAllData = await _travelOrderAllDataService.MapDistanceData(travelOrderAllData);
            TravelOrderDistance response = await _travelOrderAllDataService.CreateDistance(travelOrderAllData, null);
            TravelOrderDistance distanceResult = await _travelOrdersDistancesService.CreateDistanceWithDailyAllow(response);
            return Json(distanceResult, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same pipeline as CreateDistance, except insertPosition is passed both when the distance
        /// is built and to InsertDistance, which places it at that position.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> InsertDistance(TravelOrderAllData travelOrderAllData, int insertPosition)
        {
            travelOrderAllData = await _travelOrderAllDataService.MapDistanceData(travelOrderAllData);
            TravelOrderDistance response = await _travelOrderAllDataService.CreateDistance(travelOrderAllData, insertPosition);
            TravelOrderDistance distanceResult = await _travelOrdersDistancesService.InsertDistance(response, insertPosition);
            return Json(distanceResult, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns header defaults for the chosen document type, with an empty string as the second
        /// argument. This lets the page refill its dependent fields when the document type changes.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> ChangeDropdownsAsync(string value)
        {
            TravelOrder result = await _travelOrderAllDataService.GetHeaderDefaultByDocType(value, "");
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetExpenseType(string docType, int type)
        {
            TravelOrderExpenseTypeResponse result = await _travelOrderAllDataService.GetExpenseByType(docType, type);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the order totals as HTML from the _Footer partial rather than as JSON.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetTravelOrderTotals(string acKey)
        {
            TravelOrderTotalsResponse result = await _travelOrderAllDataService.GetTravelOrderTotals(acKey);
            return PartialView("_Footer", result);
        }

        /// <summary>
        /// Service results are mapped to typeahead view models. DenyGet makes MVC refuse to return
        /// this JSON to a GET request, so callers must use another verb.
        /// </summary>
        public async Task<JsonResult> GetDistanceSubjects(string search)
        {
            var result = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _travelOrderAllDataService.GetDistanceSubjectFiltered(search));
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDistanceWithAddress(string acKey, int ordinalNumber)
        {
            TravelOrderDistance result = await _travelOrderAllDataService.GetDistanceWithAddress(acKey, ordinalNumber);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Renders one distance header as a partial. distanceNum is only the display counter placed
        /// in ViewBag.Enumerator, and the expense total comes from a separate service call with the
        /// same acKey and ordinalNumber.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GetDistanceHeader(string acKey, int ordinalNumber, int distanceNum)
        {
            var result = await _travelOrderAllDataService.GetDistanceWithAddress(acKey, ordinalNumber);
           
            ViewBag.Enumerator = distanceNum;
            ViewBag.ExpensesTotal = await _travelOrderAllDataService.GetDistanceExpensesTotal(acKey, ordinalNumber);
            ViewBag.UserHasTravelOrdersPermission = true;
            return PartialView("_DistancesHeader", result);
        }

        /// <summary>
        /// Uploaded files are turned into attachment objects and saved under the order's
        /// Header.AcKey. The result is returned as JSON.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public async Task<JsonResult> SaveAttachments(TravelOrderAllData travelOrderAllData, List<HttpPostedFileBase> FilesToUpload)
        {
            List<TravelOrderAttachment> attachments = _travelOrderAllDataService.GetAttachments(FilesToUpload);
            var result =  await _travelOrderAllDataService.SaveAttachments(travelOrderAllData.Header.AcKey, attachments);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same upload path as SaveAttachments, but the order key comes directly from acKey and
        /// request validation stays on.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveTravelOrderTimeRecord(string acKey, List<HttpPostedFileBase> FilesToUpload)
        {
            List<TravelOrderAttachment> attachments = _travelOrderAllDataService.GetAttachments(FilesToUpload);
            var result = await _travelOrderAllDataService.SaveAttachments(acKey, attachments);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Distances are mapped before anything is written. The header is then updated, followed by
        /// the distance list. Any exception becomes a bare 500 with no body. If UpdateDistanceList
        /// fails, the header update has already been awaited, and nothing here undoes it.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> SaveHeaderAndDistances(TravelOrderAllData travelOrderAllData)
        {
            try
            {
                IEnumerable<TravelOrderDistance> distances = await _travelOrderAllDataService.MapDistances(travelOrderAllData);

                await _travelOrdersService.UpdateTravelOrderHeader(travelOrderAllData.Header);
                await _travelOrdersDistancesService.UpdateDistanceList(distances);

                return new HttpStatusCodeResult(200);
            }
            catch (Exception)
            {
                return new HttpStatusCodeResult(500);
            }
        }

        /// <summary>
        /// The header, including SumHours, is saved first. Only then are the distances recalculated
        /// from that order's AcKey and SumHours.
        /// </summary>
        [HttpPut]
        public async Task<JsonResult> HandleDistancesSumHoursDa(TravelOrder travelOrderHeader)
        {
            await _travelOrdersService.UpdateTravelOrderHeader(travelOrderHeader);
            var result = await _travelOrdersDistancesService.HandleDistancesSumHoursDa(travelOrderHeader.AcKey, travelOrderHeader.SumHours);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Fills the ViewBag lists used by the distance modal and grid. The default country is the
        /// first one whose ISOCode starts with the user's database localization code, or with that
        /// code converted to Serbian Cyrillic. If none matches, CountryName is null and no prefix
        /// is preselected.
        /// </summary>
        private async Task SetModalPrerequisites()
        {
            List<PaCountry> allCountries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            PaCountry country = allCountries
                             .FirstOrDefault(c => c.ISOCode != null && (c.ISOCode.StartsWith(SELTATIX.Contracts.Enums.Localization.CodeToString(CurrentUser.DatabaseLocalization)) || c.ISOCode.StartsWith(Cyrillic.Convert.Extensions.ToSerbianCyrilic(SELTATIX.Contracts.Enums.Localization.CodeToString(CurrentUser.DatabaseLocalization)))));

            ViewBag.CountryName = country?.Country;
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(allCountries);
            // ISOCode serves as both the value and the text of each prefix option.
            ViewBag.Prefixes = new SelectList(allCountries, "ISOCode", "ISOCode", country?.ISOCode);
            // Each currency option uses the currency code as its value and "code - name" as its
            // text.
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken))
                .Select(s => new SelectListItem()
                {
                    Value = s.Currency,
                    Text = s.Currency + " - " + s.Name
                });

            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);
        }

        /// <summary>
        /// Only checks that Header.Worker is non-empty. On failure the error is recorded under the
        /// "Worker" key so the view can show it next to that field.
        /// </summary>
        private bool ValidateTravelOrder(TravelOrderAllData travelOrderAllData)
        {
            var valid = true;

            if (string.IsNullOrEmpty(travelOrderAllData.Header.Worker))
            {
                valid = false;
                ModelState.AddModelError("Worker", Loc.Loc.RequiredInput);
            }

            return valid;
        }

        /// <summary>
        /// Passes the approval request to the service and then always redirects back to Edit for
        /// request.AcKey, on the first tab and with no new-distance marker.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> AddRequest(TravelOrderApprove request)
        {
            await _travelOrdersService.AddRequest(request);

            return RedirectToAction("Edit", new
            {
                acKey = request.AcKey,
                isNewDistance = false,
                toDocTab = false
            });
        }

        /// <summary>
        /// Returns a serialized JSON string rather than a JsonResult. Each item has Id set to the
        /// document type Key (boxed as object) and Text set to "Designation | Name", filtered by
        /// searchTerm.
        /// </summary>
        [HttpGet]
        public async Task<string> GetDocTypeDropDownValues(string apiPath, string searchTerm = "", string filterBy = "", bool isMobile = false)
        {
            var lista = (await _pantheonApiDocumentTypeClient.GetTravelOrdersAuthDocumentTypes(CurrentUser.PantheonWebApiToken, searchTerm)).Select(x => new { Id = (object)x.Key, Text = x.Designation + " | " + x.Name });

            return JsonConvert.SerializeObject(lista);
        }

        /// <summary>
        /// Employees are looked up by id and document type and serialized unchanged into a JSON
        /// string.
        /// </summary>
        [HttpPost]
        public async Task<string> GetEmployeesDropDownValues(string id, string docType)
        {
            var lista = await _pantheonApiEmployeeClient.GetByIdAndDocTypeTrvlAsync(CurrentUser.PantheonWebApiToken, id, docType);
            return JsonConvert.SerializeObject(lista);
        }

        /// <summary>
        /// Forwards the search term to the subject service and serializes the returned list as a
        /// JSON string.
        /// </summary>
        [HttpGet]
        public async Task<string> SetSubjTrvlDropdownValues(string searchTerm = "")
        {
            var lista = await _subjectService.SetSubjTrvlDropdownValues(searchTerm);
            return JsonConvert.SerializeObject(lista);
        }

        /// <summary>
        /// Json is called with its default DenyGet behavior, which fits this POST-only action.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> CopyExpenseToTravelOrder(CopyTravelOrderExpense data)
        {
            var result = await _travelOrdersExpensesService.CopyExpenseToTravelOrder(data);
            return Json(result);
        }

        /// <summary>
        /// Returns the order's positions as Select2Response items for a select control.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetTravelOrderPositions(string acKey)
        {
            IEnumerable<Select2Response> result = await _travelOrdersDistancesService.GetTravelOrderPositions(acKey);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The service status is wrapped in an object with a single StatusResponse property, so the
        /// client reads result.StatusResponse.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveRenumberedPositions(TravelOrderRenumberRequest request)
        {
            StatusResponse result = await _travelOrderAllDataService.SaveRenumberedPositions(request);
            return Json(new { StatusResponse = result});
        }
    }
}
