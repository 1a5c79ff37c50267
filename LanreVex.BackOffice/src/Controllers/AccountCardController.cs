/*
 * Runs the account card screen. Index builds the filter page with default dates, the report tree,
 * decimal-place settings and the account, department and cost lists, and the browser posts that
 * filter model back to the other actions. AccountCardDataList returns one page of rows as JSON.
 * PrintDocument fetches every row and renders a PDF locally. AccountCardPrint maps the filter to a
 * Web API print contract and returns the remotely built PDF as base64. SearchSubjects feeds a
 * subject typeahead.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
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
    [SiteHelp(HelpId = "1000000798", ExampleHelpId = "1000003442")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENAROBRACKONTOK")]
    public class AccountCardController : SeltatixController
    {
        private const string DefaultAccount = "%%";
        private readonly IAccountCardService _accountCardService;
        private readonly IAccountCardReportService _accountCardReportService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;

        /// <summary>
        /// authInfo goes to the base class, which exposes it as _authInfo for report-tree
        /// formatting in Index.
        /// </summary>
        public AccountCardController(IAuthInfo authInfo,
                                     IAccountCardService accountCardService,
                                     IAccountCardReportService accountCardReportService,
                                     IPantheonApiSubjectClient pantheonApiSubjectClient,
                                     IPantheonApiSysParamClient pantheonApiSysParamClient,
                                     IPantheonApiTPaReportsClient pantheonApiTPaReportsClient)
            : base(authInfo)
        {
            _accountCardService = accountCardService;
            _accountCardReportService = accountCardReportService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }

        public async Task<ActionResult> Index(string acKey)
        {
            // Decimal-place settings come from this client, but the default start date comes from
            // a separate _accountCardService.GetSysParams call.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var reportTreeAccountCard = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TGLAccountCard");

            // If the service returns no parameters or no DateFrom, the range starts three months
            // back. AddMonths clamps the day, so from the 31st it lands on the last day of the
            // shorter month. The three lists are requested with an empty search string and awaited
            // one after another.
            var filterModel = new AccountCardFilterModel
            {
                AcKey = acKey,
                DateFrom = (await _accountCardService.GetSysParams())?.DateFrom ?? DateTime.Now.AddMonths(-3),
                DateTo = DateTime.Now,
                ReportTree = ReportsHelper.FormatReportTree(reportTreeAccountCard, _authInfo),
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
                AccountsList = await _accountCardService.SearchAccounts(string.Empty), 
                DepartmentsList = await _accountCardService.GetDeptsAsync(string.Empty), 
                CostDrvsList = await _accountCardService.GetCostDrvsAsync(string.Empty), 
            };

            return View(filterModel);
        }

        [HttpPost]
        public async Task<JsonResult> AccountCardDataList(AccountCardFilterModel filterModel)
        {
            // A date missing from the post binds as DateTime.MinValue and is replaced with now. An
            // absent start therefore gives a range beginning today, not the three-month default
            // Index shows.
            if (filterModel.DateFrom == DateTime.MinValue)
                filterModel.DateFrom = DateTime.Now;
            if (filterModel.DateTo == DateTime.MinValue)
                filterModel.DateTo = DateTime.Now;

            var data = await _accountCardService.GetPagedAccountCardData(filterModel);

            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> SearchSubjects(string search)
        {
            // AutoMapper turns the Pantheon subjects into typeahead rows, and every row then gets
            // the same anonymous object of localized column captions.
            var subjects = Mapper.Map<System.Collections.Generic.List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search));
            var localization = new
            {
                Loc.Company,
                Loc.Title,
                Loc.Address,
                Loc.Post,
                Loc.VatNumber
            };

            // The Select is lazy, so the captions are attached while the result is serialized.
            // DenyGet makes the JsonResult refuse GET requests.
            return Json(subjects.Select(s =>
            {
                s.Localization = localization;
                return s;
            }), JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> PrintDocument(AccountCardFilterModel filterModel)
        {
            // TakeAll makes the service return every matching row instead of one page, so the PDF
            // covers the whole filter.
            filterModel.TakeAll = true;
            var items = await _accountCardService.GetPagedAccountCardData(filterModel);
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            byte[] bin;

            bin = _accountCardReportService.GetBytes(filterModel, sysParams, items.data);

            return new FileContentResult(bin, "application/pdf");
        }

        public async Task<ActionResult> AccountCardPrint(AccountCardFilterModel filterModel)
        {
            // The PDF is produced by the Web API, not by _accountCardReportService.
            var paasResult = await _accountCardService.GetAccountCardPAASReport(Mapper.Map<WebApi.Contracts.AccountCardPrintModel>(filterModel));

            // MVC turns a null ActionResult into an empty response.
            if (paasResult == null)
                return null;

            if (string.IsNullOrEmpty(paasResult.Error))
            {
                // Response is null when there is no HTTP context, and in that case the header is
                // skipped. The file name ends in day, month and four-digit year joined by
                // underscores.
                if (Response != null)
                    Response.Headers.Add("Content-Disposition", "inline; filename=AccountCard_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                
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
                // On failure the whole result object, including Error, is sent, so the body is a
                // JSON object rather than a string.
                return Json(paasResult, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
