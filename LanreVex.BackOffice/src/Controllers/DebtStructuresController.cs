/*
 * Serves the debt structures screen. Index prepares a filter page dated today, with the report
 * tree and decimal-place settings. DebtStructuresList and PrintDocument put the posted filter
 * through identical preparation: the calculation date comes from DateFrom, the type code selects
 * buyers and suppliers, five fixed period lengths are applied, and the status is copied from
 * OpenItem. The prepared filter is then passed to _debtStructureService. PrintDocument also takes
 * all rows and picks a summary or detail PDF. DebtStructurePrintPAAS returns a remotely built PDF
 * as base64, and SearchSubjects returns subject pairs as a JSON string.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;

#endregion

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user who also passes RedirectAuthorize with this role
    /// string.
    /// </summary>
    [SiteHelp(HelpId = "1000000797")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENAROBRACSTRODPPOST")]
    public class DebtStructuresController : SeltatixController
    {
        /// <summary>
        /// These day lengths for the five periods are written into every filter, so any period
        /// values the client posts are overwritten.
        /// </summary>
        private const int PERIOD1_DAYS = 1;
        private const int PERIOD2_DAYS = 15;
        private const int PERIOD3_DAYS = 30;
        private const int PERIOD4_DAYS = 60;
        private const int PERIOD5_DAYS = 90;

        private readonly IDebtStructuresService _debtStructureService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly ISubjectsService _subjectsService;
        private readonly IDebtStructuresReportService _debtStructuresReportService;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;

        public DebtStructuresController(
            IAuthInfo authInfo,
            IDebtStructuresService debtStructuresService,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            ISubjectsService subjectsService,
            IDebtStructuresReportService debtStructuresReportService,
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient)
            : base(authInfo)
        {
            _debtStructureService = debtStructuresService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _subjectsService = subjectsService;
            _debtStructuresReportService = debtStructuresReportService;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }

        public async Task<ActionResult> Index()
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var reportTreeDebtStructure = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TGKPlanPrilivovOdlivov");

            // The three dates here only seed the form, because the list and print actions
            // recompute CalcDate from the posted DateFrom.
            var filterModel = new DebtStructuresFilterModel
            {
                CalcDate = DateTime.Now,
                DateFrom = DateTime.Now,
                DateTo = DateTime.Now,
                ReportTree = ReportsHelper.FormatReportTree(reportTreeDebtStructure, _authInfo),
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity
            };

            return View(filterModel);
        }

        [HttpPost]
        public async Task<JsonResult> DebtStructuresList(DebtStructuresFilterModel filterModel)
        {
            // The posted DateFrom becomes the calculation date, and any posted CalcDate is
            // discarded.
            filterModel.CalcDate = filterModel.DateFrom;
            // Type "K" includes only buyers, "D" only suppliers and "0" both. Any other value,
            // including null, sets both flags false.
            filterModel.IncludeBuyers = filterModel.Type == "K" || filterModel.Type == "0";
            filterModel.IncludeSuppliers = filterModel.Type == "D" || filterModel.Type == "0";
            filterModel.Period1Days = PERIOD1_DAYS;
            filterModel.Period2Days = PERIOD2_DAYS;
            filterModel.Period3Days = PERIOD3_DAYS;
            filterModel.Period4Days = PERIOD4_DAYS;
            filterModel.Period5Days = PERIOD5_DAYS;
            // OpenItem is passed on as the service's Status.
            filterModel.Status = filterModel.OpenItem;

            var data = await _debtStructureService.GetDebtStructures(filterModel);

            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public async Task<string> SearchSubjects(string searchTerm = "")
        {
            var subjects = await _subjectsService.SearchSubjects(searchTerm);
            // Both id and text are AcSubject, so the picker shows the same code it submits. The
            // pairs are serialized by hand and returned as a string.
            var selectListItems = subjects.Select(x => new { id = x.AcSubject, text = x.AcSubject });

            return JsonConvert.SerializeObject(selectListItems);
        }

        [HttpPost]
        public async Task<ActionResult> PrintDocument(DebtStructuresFilterModel filterModel)
        {
            // The filter is prepared exactly as in DebtStructuresList, so both actions query the
            // same data, except that TakeAll asks for every row instead of one page.
            filterModel.CalcDate = filterModel.DateFrom;
            filterModel.IncludeBuyers = filterModel.Type == "K" || filterModel.Type == "0";
            filterModel.IncludeSuppliers = filterModel.Type == "D" || filterModel.Type == "0";
            filterModel.Period1Days = PERIOD1_DAYS;
            filterModel.Period2Days = PERIOD2_DAYS;
            filterModel.Period3Days = PERIOD3_DAYS;
            filterModel.Period4Days = PERIOD4_DAYS;
            filterModel.Period5Days = PERIOD5_DAYS;
            filterModel.Status = filterModel.OpenItem;
            filterModel.TakeAll = true;

            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            // Any DetailedByBills value other than "Summary" or "Details" leaves this array empty,
            // so the response is a zero-length body with a PDF content type.
            var bytes = new byte[] { };

            // Both branches run the same query and differ only in which report layout renders the
            // rows.
            if (filterModel.DetailedByBills == "Summary")
            {
                var debtStructureList = await _debtStructureService.GetDebtStructures(filterModel);
                bytes = _debtStructuresReportService.GetSummaryBytes(filterModel, sysParams, debtStructureList.data);
            }
            else if (filterModel.DetailedByBills == "Details")
            {
                var debtStructureList = await _debtStructureService.GetDebtStructures(filterModel);
                bytes = _debtStructuresReportService.GetDetailBytes(filterModel, sysParams, debtStructureList.data);
            }

            return new FileContentResult(bytes, "application/pdf");
        }

        /// <summary>
        /// The posted model is already the Web API print contract, so it goes to the service
        /// without AutoMapper.
        /// </summary>
        public async Task<ActionResult> DebtStructurePrintPAAS(WebApi.Contracts.DebtStucturesPrintModel filterModel)
        {
            var paasResult = await _debtStructureService.DebtStructurePrintPAAS(filterModel);

            // MVC turns a null ActionResult into an empty response.
            if (paasResult == null)
                return null;

            if (string.IsNullOrEmpty(paasResult.Error))
            {
                // Response is null when there is no HTTP context. The file name starts with the
                // localized Loc.DebtStructures text, so it changes with the user's language.
                if (Response != null)
                    Response.Headers.Add("Content-Disposition", "inline; filename=" + Loc.DebtStructures + "_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");

                // MaxJsonLength is raised to int.MaxValue because the serializer's default limit
                // would reject the base64 text of a large PDF.
                return new JsonResult()
                {
                    Data = System.Convert.ToBase64String(paasResult.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }
            else
            {
                // On failure the whole result object, including Error, is returned, so the body is
                // a JSON object rather than a string.
                return Json(paasResult, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
