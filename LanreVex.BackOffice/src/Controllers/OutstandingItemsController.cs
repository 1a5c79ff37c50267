/*
 * An ASP.NET MVC controller for the outstanding-items screen. It builds the filter page from
 * system parameters, a report tree and department and cost lists, and returns the filtered items
 * as JSON. It produces PDFs in two ways: locally through the report service, or through a remote
 * print service whose bytes come back as base64 in JSON. It also serves typeahead searches for
 * subjects, buyers and suppliers. Every action calls the API clients with the current user's
 * token, and the list and print actions overwrite the filter's currency with the one from system
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000000381")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENAROBRACODPPOST")]
    public class OutstandingItemsController : SeltatixController
    {
        private readonly IOutstandingItemsService _outstandingItemsService;
        private readonly IAccountCardService _accountCardService;
        private readonly IOutstandingItemsReportService _outstandingItemsReportService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;

        /// <summary>
        /// The base controller receives authInfo, and Index later reads it as _authInfo when it
        /// formats the report tree.
        /// </summary>
        public OutstandingItemsController(IAuthInfo authInfo, IOutstandingItemsService outstandingItemsService, IOutstandingItemsReportService outstandingItemsReportService, IAccountCardService accountCardService, IPantheonApiSysParamClient pantheonApiSysParamClient, IPantheonApiSubjectClient pantheonApiSubjectClient, IPantheonApiTPaReportsClient pantheonApiTPaReportsClient)
          : base(authInfo)
        {
            _outstandingItemsService = outstandingItemsService;
            _outstandingItemsReportService = outstandingItemsReportService;
            _accountCardService = accountCardService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }

        [SiteHelp(ExampleHelpId = "1000003440")]
        public async Task<ActionResult> Index()
        {
            // The system parameters give the page its default decimal places for price, value and
            // quantity.
            var paSysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TGLOutstandingItems");
            // The default range runs from one calendar month before now to now. The department and
            // cost lists are fetched with an empty search string.
            var model = new OutstandingItemsFilterModel
            {
                Date = DateTime.Now,
                DateFrom = DateTime.Now.AddMonths(-1),
                DateTo = DateTime.Now,
                ReportTree = ReportsHelper.FormatReportTree(reportTree, _authInfo),
                DefaultDecimalPlacesPrice = paSysParams.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = paSysParams.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = paSysParams.DefaultDecimalPlacesQuantity,
                DepartmentsList = await _accountCardService.GetDeptsAsync(string.Empty),
                CostDrvsList = await _accountCardService.GetCostDrvsAsync(string.Empty)
            };
            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> OutstandingItemsList(OutstandingItemsFilterModel filterModel)
        {
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // Any Date sent by the client is replaced with DateFrom, and the currency always comes
            // from the server's system parameters rather than the request.
            filterModel.Date = filterModel.DateFrom;
            filterModel.Currency = sysParams.Currency;
            DataTablesResponse<OutstandingItem> response = null;
            // Only the exact string "open" selects open items; any other value, including null,
            // returns due items.
            response = filterModel.OpenItem == "open"
                    ? await _outstandingItemsService.GetOpenOutstandingItems(filterModel)
                    : await _outstandingItemsService.GetDueOutstandingItems(filterModel);
            // JsonRequestBehavior.AllowGet is passed even though the action accepts only POST.
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> PrintDocument(OutstandingItemsFilterModel filterModel)
        {
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            // TakeAll is set before fetching so the report is built from the whole result rather
            // than one page of it.
            filterModel.TakeAll = true;
            filterModel.Currency = sysParams.Currency;
            var data = await _outstandingItemsService.GetPagedOutstandingItems(filterModel.OpenItem, filterModel);
            // If DetailedByBill matches neither code, which is compared exactly and
            // case-sensitively, the response is a PDF content type with an empty body.
            var result = new byte[0];
            if (filterModel.DetailedByBill == "08P")
                result = _outstandingItemsReportService.Get08pBytes(filterModel.OpenItem, filterModel, sysParams, data);
            else if (filterModel.DetailedByBill == "32Q")
                result = _outstandingItemsReportService.Get32qBytes(filterModel.OpenItem, filterModel, sysParams, data);
            return new FileContentResult(result, "application/pdf");
        }

        [HttpPost]
        public async Task<ActionResult> OutstandingItemsPrintPAAS(OutstandingItemsPrintModel filterModel)
        {
            var result = await _outstandingItemsService.OutstandingItemPrintPAAS(filterModel);
            // A null service result makes the action return null, which MVC sends as an empty
            // response.
            if (result is null)
                return null;
            else if (string.IsNullOrEmpty(result.Error))
            {
                // The header is added only when a Response object exists. The filename joins the
                // localized label with today's date in dd_MM_yyyy form.
                if (Response != null)
                    Response.Headers.Add("Content-Disposition", "inline; filename=" + Loc.OpenItems + "_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                // The PDF bytes are sent as a base64 string. MaxJsonLength is raised to
                // Int32.MaxValue so large documents do not exceed the serializer's default length
                // limit.
                return new JsonResult
                {
                    Data = Convert.ToBase64String(result.Stream),
                    ContentType = "application/json",
                    ContentEncoding = System.Text.Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }
            else
            {
                // When Error is non-empty the whole result object is serialized, so the client
                // receives an object here instead of the plain string returned on success.
                return Json(result, JsonRequestBehavior.AllowGet);
            }
        }

        public async Task<JsonResult> SearchSubjects(string search)
        {
            // These localized labels are attached to every suggestion so the client can caption
            // the typeahead fields.
            var localization = new
            {
                company = Loc.Company,
                title = Loc.Title,
                address = Loc.Address,
                post = Loc.Post,
                vatNumber = Loc.VatNumber
            };
            var response = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search));
            // The Select mutates each mapped item in place and returns it, so every item shares
            // the same localization object. DenyGet makes the JSON result reject GET requests.
            return Json(response.Select(s => { s.Localization = localization; return s; }), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> SearchBuyers(string search)
        {
            var localization = new
            {
                company = Loc.Company,
                title = Loc.Title,
                address = Loc.Address,
                post = Loc.Post,
                vatNumber = Loc.VatNumber
            };
            // The search follows the same mapping and labelling as SearchSubjects, except that the
            // client call takes an extra argument, passed here as null.
            var response = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetBuyersAsync(CurrentUser.PantheonWebApiToken, search, null));
            return Json(response.Select(s => { s.Localization = localization; return s; }), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> SearchSuppliers(string search)
        {
            var localization = new
            {
                company = Loc.Company,
                title = Loc.Title,
                address = Loc.Address,
                post = Loc.Post,
                vatNumber = Loc.VatNumber
            };
            // The search follows the same mapping and labelling as SearchSubjects, but the client
            // is queried for suppliers.
            var response = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetSuppliersAsync(CurrentUser.PantheonWebApiToken, search));
            return Json(response.Select(s => { s.Localization = localization; return s; }), JsonRequestBehavior.DenyGet);
        }
    }
}
