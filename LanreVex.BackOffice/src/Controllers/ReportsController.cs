/*
 * Serves the back-office report pages and their lookups: the picker actions return Select2-shaped
 * JSON for subjects, products, categories, cashiers, document types and payment methods. The
 * issued-bills part of the controller works as a chain. IssuedBills loads system and set
 * parameters into the filter defaults. The summary and detailed views load only when a referrer is
 * present. Their POST data actions map the filter model to an API request, run it through
 * DataTablesHelper, query the move client, and return grid rows plus amount totals. Every API call
 * carries the current user's PantheonWebApiToken, and the summary export builds an Excel file from
 * the same bill query.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using en = LanreVex.BackOffice.Models.Reports;
using mo = LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1007499")]
    [RedirectAuthorize(Roles = "DENARPOROCILA,PROMETPREGLEDZALOGE,PROMETOBRIZDRAC,DENAROBRACODPPOST,DENAROBRACSTRODPPOST,DENAROBRACKONTOK,DENAROBRACBILANCA,PROMETIZDPOS,PROMETPREDOK,PROMETPREINT,PROMETPREZBIR,PROMETIZDDOK,PROMETIZDDOK1,PROMETIZDINT,PROMETIZDZBIR", Granules = "GR_B2B")]
    public partial class ReportsController : SeltatixController
    {
        private const int pageSize = 10;
        private readonly IPantheonApiAssPackClient _pantheonApiAssPackClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiTheSetItemClient _pantheonApiTheSetItemClient;
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetItemCategoryClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiCashRegJournalClient _pantheonApiCashRegJournalClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiFiscalWorkPlaceClient _pantheonApiFiscalWorkPlaceClient;
        private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiBalanceClient _pantheonApiBalanceClient;
        private readonly IAccountCardService _accountCardService;
        private readonly IPantheonApiSetParamClient _pantheonApiSetParamClient;
        private readonly IProductPriceItemsService _productPriceItemsService;
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
        private readonly ISubjectsService _subjectService;
        private readonly IPantheonApiTheOrderClient _pantheonApiTheOrderClient;
        /// <summary>
        /// Moves a date to one millisecond before the next day. A value at 00:00:00.000 becomes
        /// 23:59:59.999 of the same day, so it works as an inclusive upper bound. A value that
        /// already has a time of day is shifted by the same amount, so it ends up in the next day
        /// rather than at the end of its own day.
        /// </summary>
        private DateTime GetDateTo(DateTime date) => date.AddDays(1).AddMilliseconds(-1);

        /// <summary>
        /// Stores each injected client and service in its matching field and passes authInfo to the
        /// base controller. Two parameters share the IPantheonApiTheSetItemCategoryClient interface
        /// and are kept in separate fields.
        /// </summary>
        public ReportsController(
            IAuthInfo authInfo,
            IPantheonApiAssPackClient pantheonApiAssPackClient,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiTheSetItemClient pantheonApiTheSetItemClient,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetItemCategoryClient,
            IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient,
            IPantheonApiCashRegJournalClient pantheonApiCashRegJournalClient,
            IPantheonApiDepartmentClient pantheonApiDepartmentClient,
            IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient,
            IPantheonApiFiscalWorkPlaceClient pantheonApiFiscalWorkPlaceClient,
            IPantheonApiCostDrvClient pantheonApiCostDrvClient,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiBalanceClient pantheonApiBalanceClient,
            IAccountCardService accountCardService,
            IPantheonApiSetParamClient pantheonApiSetParamClient,
            IProductPriceItemsService productPriceItemsService,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient,
            IPantheonApiUsersClient pantheonApiUsersClient,
            ISubjectsService subjectService,
            IPantheonApiTheOrderClient pantheonApiTheOrderClient)
            : base(authInfo)
        {
            _pantheonApiAssPackClient = pantheonApiAssPackClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiTheSetItemClient = pantheonApiTheSetItemClient;
            _pantheonApiTheSetItemCategoryClient = pantheonApiTheSetItemCategoryClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiCashRegJournalClient = pantheonApiCashRegJournalClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiFiscalWorkPlaceClient = pantheonApiFiscalWorkPlaceClient;
            _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiBalanceClient = pantheonApiBalanceClient;
            _accountCardService = accountCardService;
            _pantheonApiSetParamClient = pantheonApiSetParamClient;
            _productPriceItemsService = productPriceItemsService;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiUsersClient = pantheonApiUsersClient;
            _subjectService = subjectService;
            _pantheonApiTheOrderClient = pantheonApiTheOrderClient;
        }

        /// <summary>
        /// Returns every matching subject as a single Select2 page: CurrentPage is fixed at 1 and
        /// TotalItems equals the number of returned rows, so the client sees no further pages. Both
        /// Text and Value are the subject Id, so the dropdown shows ids rather than names.
        /// </summary>
        public async Task<JsonResult> SubjectsPicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            // The raw filter string goes to the subject API unchanged; an empty or null filter is
            // left to the API to interpret.
            var result = await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, filter);
            model.Items = result.Select(s => new SelectListItem { Text = s.Id.ToString(), Value = s.Id.ToString() }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> SearchSubjects(string search)
        {
            // Maps API subjects to typeahead view models and then rebuilds each one so that the
            // display fields carry a localized label prefix. For example, Address becomes
            // "(Address label): street", while Id, PostId, TitleId, Email and Mobilephone stay
            // unprefixed.
            var subjects = Mapper.Map<List<SubjectTypeaheadViewModel>>(await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search));
            // The localized labels are read once before the projection, so every subject in the
            // response uses the same label strings.
            var localization = new
            {
                subject = Localizer.Loc.Subject,
                title = Localizer.Loc.Title,
                address = Localizer.Loc.Address,
                post = Localizer.Loc.Post,
                vatNumber = Localizer.Loc.VatNumber
            };
            // Name is kept raw next to the prefixed LocalizedName, so the client can show the
            // labelled form and still submit the plain name. DenyGet makes MVC refuse this JSON on
            // a GET request, so callers must POST.
            return Json(subjects.Select(subject => new SubjectTypeaheadViewModel()
            {
                Id = subject.Id,
                Name = subject.Name,
                LocalizedName = $"({localization.subject}): {subject.Name}",
                Eic = $"({localization.vatNumber}): {subject.Eic}",
                DefaultPaymentMethod = subject.DefaultPaymentMethod,
                Address = $"({localization.address}): {subject.Address}",
                PostId = subject.PostId,
                Post = $"({localization.post}): {subject.PostName}",
                TitleId = subject.TitleId,
                Title = $"({localization.title}): {subject.TitleName}",
                Mobilephone = subject.Mobilephone,
                Email = subject.Email
            }), JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Single-page Select2 list of products, with text shown as "ident - name" and the ident as
        /// the value.
        /// </summary>
        public async Task<JsonResult> ProductsPicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            // The search object carries the filter text and leaves Warehouse null, so no warehouse
            // is passed to the item query.
            var result = Mapper.Map<List<SetItemViewModel>>(await _pantheonApiTheSetItemClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, new IdentSearch { Search = filter, Warehouse = null }));
            model.Items = result.Select(s => new SelectListItem { Text = $"{s.Ident.ToString()} - {s.Name}", Value = s.Ident.ToString() }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Single-page Select2 list of item categories, with text shown as "id - name" and the id
        /// as the value.
        /// </summary>
        public async Task<JsonResult> CategoryPicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            var result = await _pantheonApiTheSetItemCategoryClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, filter);
            model.Items = result.Select(s => new SelectListItem { Text = $"{s.Id.ToString()} - {s.Name}", Value = s.Id.ToString() }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Single-page Select2 list of system users, showing the user's name and submitting the
        /// user's id.
        /// </summary>
        public async Task<JsonResult> CashierPicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            var result = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken, filter);
            model.Items = result.Select(s => new SelectListItem { Text = s.Name, Value = s.Id.ToString() }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Single-page Select2 list of bill document types, using the mapped view model's Value as
        /// display text and its Id as the submitted value.
        /// </summary>
        public async Task<JsonResult> DocTypePicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            var result = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetBillsDocTypes(CurrentUser.PantheonWebApiToken, filter));
            model.Items = result.Select(s => new SelectListItem { Text = s.Value, Value = s.Id.ToString() }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds a distinct list of cash-register accounting document type codes. The filter
        /// argument is not sent to the API, so the full list returns regardless of what the user
        /// types.
        /// </summary>
        public async Task<JsonResult> CashRegDocTypePicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            var result = await _pantheonApiDocumentTypeClient.GetCashRegisterDocumentTypes(CurrentUser.PantheonWebApiToken);
            var cashRegAcDocTypes = new List<string>();
            if (result != null)
            {
                // Keeps only the first occurrence of each CashRegAcDocType and preserves the API
                // order. For example, codes A, B, A produce the items A, B.
                foreach (var docType in result)
                {
                    if (!cashRegAcDocTypes.Any(a => a == docType.CashRegAcDocType))
                    {
                        cashRegAcDocTypes.Add(docType.CashRegAcDocType);
                    }
                }
            }
            model.Items = cashRegAcDocTypes.Select(s => new SelectListItem { Text = s, Value = s }).ToList();
            // TotalItems counts the raw API rows before de-duplication, so the A, B, A example
            // reports 3 while showing 2 items. A null API result yields no items and a total of 0.
            model.TotalItems = result?.Count ?? 0;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Single-page Select2 list of payment methods. The submitted value is the PaymentMethod
        /// string, not a numeric id.
        /// </summary>
        public async Task<JsonResult> PaymentPicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            // The filter text is passed to the payment method API together with a fixed false
            // flag.
            var result = Mapper.Map<List<PaymentMethodViewModel>>(await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, filter, false));
            model.Items = result.Select(s => new SelectListItem { Text = s.Name, Value = s.PaymentMethod }).ToList();
            model.TotalItems = result.Count;
            model.CurrentPage = page;
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Entry page of the issued-bills report, restricted to a narrower role list than the
        /// controller as a whole. It seeds the filter with the author "PrometPOS", the fiscal date
        /// as the start for unconfirmed bills, and the system's decimal places for price, value and
        /// quantity. OurCompIsName2 comes from the set parameters.
        /// </summary>
        [RedirectTabAuthorize(Roles = "PROMETIZDPOS,PROMETPREDOK,PROMETPREINT,PROMETPREZBIR,PROMETIZDDOK,PROMETIZDDOK1,PROMETIZDINT,PROMETIZDZBIR")]
        public async Task<ActionResult> IssuedBills()
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var setParam = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
            return View(new IssuedBillsListViewModel<IssuedBillsSummaryFilterModel> {
                Filter = new IssuedBillsSummaryFilterModel {
                    Author = "PrometPOS",
                    UnconfirmedBillsDateFrom = sysParam.FiscalDate,
                    DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                    DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                    DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
                    OurCompIsName2 = setParam.OurCompIsName2
                }
            });
        }

        /// <summary>
        /// Opening this page by typing the URL, with no referrer, sends the user to the Reports
        /// index. Otherwise it renders with an empty model, so the filter values are expected to
        /// come from the client side.
        /// </summary>
        public ActionResult IssuedBillsSummary()
        {
            if (Request.UrlReferrer==null)
                return RedirectToAction("Index", "Reports");
           return View(new IssuedBillsListViewModel<IssuedBillsSummaryFilterModel>());
        }


        /// <summary>
        /// Grid data for the summary view. The filter model is mapped to IssuedBillsRequest, then
        /// passed with the current Request to DataTablesHelper.SetFilteringData, and the result is
        /// what the move API receives.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> IssuedBillsSummaryData(IssuedBillsSummaryFilterModel filterModel)
        {
            var issuedBillsFilter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsRequest>(filterModel), Request);
            var filterData = await _pantheonApiTheMoveClient.GetIssuedBillsAsync(CurrentUser.PantheonWebApiToken, issuedBillsFilter);
            // The extra anonymous object carries SumAmount, SumVat and SumAmountWithVat from the
            // API result, so the grid can show totals next to the rows.
            var result = DataTablesHelper.GenerateDataTablesResponse<PaMove, IssuedBillsGridData>(filterData, filterModel, new { SumAmount = filterData.SumAmount, SumVat = filterData.SumVat, SumAmountWithVat = filterData.SumAmountWithVat });
            return Json(result, JsonRequestBehavior.DenyGet);
        }
        /// <summary>
        /// Export bypasses DataTablesHelper and builds the request by hand. TakeAll is true,
        /// Fiscalized maps to IsFiscalized and PartnerId maps to SubjectId. Start and Length are
        /// still copied from the filter.
        /// </summary>
        public async Task<FileResult> IssuedBillsSummaryExport(IssuedBillsSummaryFilterModel filter)
        {
            var bills = await _pantheonApiTheMoveClient.GetIssuedBillsAsync(CurrentUser.PantheonWebApiToken, new IssuedBillsRequest()
            {
                 Start=filter.Start,
                 Length=filter.Length,
                 DateFrom=filter.DateFrom,
                 DateTo=filter.DateTo,
                 DocType=filter.DocType,
                 IsFiscalized=filter.Fiscalized,
                 SubjectId=filter.PartnerId,
                 TakeAll=true,
                 Author = filter.Author
            });

            // The report is titled with the localized summary name and filled in a set order:
            // company data, the date range, a column format, headers, and then the rows in
            // GetDocumentStream.
            var exportHelper = new ExcelReport(_authInfo, Localizer.Loc.IssuedBillsSummary, await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken));
            exportHelper.AddCompanyData();
            exportHelper.AddDateFromTo(filter.DateFrom, filter.DateTo);
            // Column index 3 gets a date-time format; in the header list below, DateOfIssue is the
            // third entry.
            exportHelper.AddCustomNumberFormat(3, "yyyy-mm-dd HH:mm:ss");
            // These eight headers must stay in step with the columns produced from
            // IssuedBillsExportData, otherwise labels and values shift against each other.
            exportHelper.AddHeaders(new List<string>
            {
                Localizer.Loc.Document,
                Localizer.Loc.DocType,
                Localizer.Loc.DateOfIssue,
                Localizer.Loc.Buyer,
                Localizer.Loc.Total,
                Localizer.Loc.TotalTax,
                Localizer.Loc.TotalWithTax,
                Localizer.Loc.StatusConfirmed
            });

            return File(
                exportHelper.GetDocumentStream(
                    Mapper.Map<List<IssuedBillsExportData>>(bills.Items)),
                    exportHelper.ContentType, exportHelper.FileName);
        }

        /// <summary>
        /// Loads the set parameters before the referrer check, so the API call also happens when
        /// the action ends in a redirect. The author comes from the query, and OurCompIsName2 comes
        /// from the set parameters.
        /// </summary>
        public async Task<ActionResult> IssuedBillsDetailed(string author, string ourCompIsName2)
        {
            var setParam = await _pantheonApiSetParamClient.GetAsync(CurrentUser.PantheonWebApiToken);
            if (Request.UrlReferrer == null)
                return RedirectToAction("Index", "Reports");

            return View(new IssuedBillsListViewModel<IssuedBillsDetailedFilterModel>
            {
                Filter = new IssuedBillsDetailedFilterModel
                {
                    Author = author,
                    OurCompIsName2 = setParam.OurCompIsName2
                }
            });
        }

        /// <summary>
        /// Grid data for the detailed view. It follows the summary flow but uses
        /// IssuedBillsDetailedRequest and returns item-level rows.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> IssuedBillsDetailedData(IssuedBillsDetailedFilterModel filterModel)
        {
            var issuedBillsFilter = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsDetailedRequest>(filterModel), Request);
            var filterData = await _pantheonApiTheMoveClient.GetIssuedBillsDetailedAsync(CurrentUser.PantheonWebApiToken, issuedBillsFilter);
            // For the "PrometPre" author, each item's total price, price with VAT and VAT price
            // are overwritten with their RB counterparts before the response is built. The summed
            // totals passed to the grid are read from filterData and are not recalculated here.
            if (filterModel.Author == "PrometPre")
            {
                filterData.Items.ToList().ForEach(x =>
                {
                    x.TotalPrice = x.TotalPriceRB;
                    x.TotalPriceWithVAT = x.TotalPriceWithVATRB;
                    x.VATPrice = x.VATPriceRB;
                });
            }
            var result = DataTablesHelper.GenerateDataTablesResponse<PaMoveItem, IssuedBillsDetailedGridData>(filterData, filterModel, new { SumAmount = filterData.SumAmount, SumVat = filterData.SumVat, SumAmountWithVat = filterData.SumAmountWithVat });
            return Json(result, JsonRequestBehavior.DenyGet);
        }
    }
}
