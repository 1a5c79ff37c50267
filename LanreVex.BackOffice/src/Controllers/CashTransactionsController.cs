/*
 * Serves the back-office screens for cash register documents. The type code "I" selects
 * disbursement titles and the "TBlagajnaIzd" report form, and any other type selects receipt
 * titles and "TBlagajnaPre". Index and CashReport render the full pages, and List and
 * CashReportList feed their server-side tables as JSON. Create and Edit both render the "Create"
 * partial, and Save writes the header before the items. Print actions return PDF bytes. The small
 * GET endpoints supply Select2 dropdown data through GetDropdownItems. The controller keeps no
 * state of its own beyond the injected services.
 */
using AutoMapper;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.CashTransactions;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Only users in one of the three listed roles reach these actions. The class-level help id is
    /// the default, which Index replaces per type and page.
    /// </summary>
    [SiteHelp(HelpId = "1000000970")]
    [Authorize]
    [RedirectAuthorize(Roles = "DENARBLGPRE,DENARBLGOBR,DENARBLGIZD")]
    public class CashTransactionsController : SeltatixController
    {
        private readonly ICashTransactionService _cashTransactionService;
        private readonly ICashTransactionReportService _cashTransactionReportService;
        /// <summary>
        /// Supplies the system parameters: the default currency in Create and the parameters handed
        /// to both PDF reports.
        /// </summary>
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly ICashReportService _cashReportService;
        /// <summary>
        /// Loads the report trees that drive the print menus of the receipt and disbursement forms.
        /// </summary>
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;

        public CashTransactionsController(IAuthInfo authInfo,
                                          ICashTransactionService cashTransactionService,
                                          ICashTransactionReportService cashTransactionReportService,
                                          IPantheonApiSysParamClient pantheonApiSysParamClient,
                                          ICashReportService cashReportService,
                                          IPantheonApiTPaReportsClient pantheonApiTPaReportsClient) : base(authInfo)
        {
            _cashTransactionService = cashTransactionService;
            _cashTransactionReportService = cashTransactionReportService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _cashReportService = cashReportService;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }

        /// <summary>
        /// A missing type defaults to "P" and a missing page to "CE". Help URLs are set type first
        /// and page second, so page "CRE" or "TV" overrides the type's ids. For example, type "I"
        /// with page "TV" ends with help id 1000000985, not 1000000983.
        /// </summary>
        public async Task<ActionResult> Index(string type, string page, string acKey, string selectedDocType = null)
        {
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "P";
            }

            if (string.IsNullOrWhiteSpace(page))
            {
                page = "CE";
            }

            if (type == "P")
            {
                SiteHelpAttributeHelper.SetHelpUrl(this, "1000000970");
                SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003056");
            }

            if (type == "I")
            {
                SiteHelpAttributeHelper.SetHelpUrl(this, "1000000983");
                SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003057");
            }

            if (page == "CRE")
            {
                SiteHelpAttributeHelper.SetHelpUrl(this, "1000000984");
                SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003058");
            }

            if (page == "TV")
            {
                SiteHelpAttributeHelper.SetHelpUrl(this, "1000000985");
                SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003059");
            }

            var docTypes = await _cashTransactionService.GetDocTypes(type);

            // If the caller did not choose a document type, the first key returned by GetDocTypes
            // is used, or an empty string when the list is null or empty. A passed value is kept
            // as is, without checking it against the list.
            var selectedDocumentType = string.IsNullOrEmpty(selectedDocType)
                ? docTypes?.Any() == true ? docTypes.FirstOrDefault()?.Key?.ToString() ?? string.Empty : string.Empty
                : selectedDocType;

            var paymentMethods = await _cashTransactionService.GetPaymentMethods();

            // Without an acKey, a blank document is used, so the view model's Type falls back to
            // the requested type.
            var cashDoc = !string.IsNullOrWhiteSpace(acKey) ? await _cashTransactionService.GetDocumentByAcKey(acKey) : new CashRegDocument();

            // Both trees are fetched whatever the type, because the page offers printing for
            // receipts and disbursements alike.
            var reportTreeReceipt = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TBlagajnaPre");
            var reportTreeDisbursement = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TBlagajnaIzd");

            // Type prefers the loaded document's own type, while TypeTitle follows the requested
            // type.
            var vm = new CashTransactionsViewModel
            {
                AcKey = acKey,
                Type = cashDoc?.Type ?? type,
                DocType = selectedDocumentType,
                TypeTitle = type == "I"
                    ? Localizer.Loc.CashDisbursement
                    : Localizer.Loc.CashReceipt,
                Page = page,
                DocTypes = docTypes.ToList(),
                PaymentMethods = paymentMethods.ToList(),
                ReportTreeReceipt = ReportsHelper.FormatReportTree(reportTreeReceipt, _authInfo),
                ReportTreeDisbursement = ReportsHelper.FormatReportTree(reportTreeDisbursement, _authInfo)
            };

            return View(vm);
        }

        public async Task<ActionResult> TableView(string type)
        {
            var paymentMethods = await _cashTransactionService.GetPaymentMethods();
            // The table view takes document types from the "B", "P" and "I" sets together, not
            // from one type.
            var docTypes = await _cashTransactionService.GetDocTypes("B", "P", "I");
            var vm = new CashTransactionsViewModel
            {
                Type = type,
                DocTypes = docTypes.ToList(),
                PaymentMethods = paymentMethods.ToList()
            };

            return PartialView(vm);
        }

        /// <summary>
        /// Server-side DataTables endpoint. The filter form is mapped to a request, then
        /// SetFilteringData adds paging and sorting from the raw HTTP request.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> List(CashTransactionsViewModel filterModel, string type = "")
        {
            var request = Mapper.Map<CashTransactionsRequest>(filterModel);
            request = DataTablesHelper.SetFilteringData(request, Request);

            // An empty type defaults to "P", as in Index.
            request.Type = string.IsNullOrEmpty(type) ? "P" : type;
            // Selected document types and payment methods are sent as comma-separated strings.
            request.DocumentType = filterModel.DocumentType == null ? string.Empty : string.Join(",", filterModel.DocumentType);
            // Localized status labels and the date format go to the service so it can fill display
            // text into the rows.
            request.StatusConfirmed = Localizer.Loc.Confirmed;
            request.StatusNotConfirmed = Localizer.Loc.NotConfirmed;
            request.DateFormat = Localizer.Loc.DateFormat;

            // Each period flag is true only for the matching PeriodFilter value.
            request.SelectLastTen = filterModel.PeriodFilter == ItemsDisplayFilterType.LastTen;
            request.SelectLastMonth = filterModel.PeriodFilter == ItemsDisplayFilterType.LastMonth;
            request.SelectLastQuarter = filterModel.PeriodFilter == ItemsDisplayFilterType.LastQuarter;
            request.SelectCustom = true;
            request.SelectToday = filterModel.PeriodFilter == ItemsDisplayFilterType.Today;
            request.DateFrom = filterModel.DateFrom;
            request.DateTo = filterModel.DateTo;
            request.SubjectId = filterModel.SubjectId;
            request.PaymentMethod = string.Join(",", filterModel.PaymentMethod);
            request.Currency = filterModel.Currency;

            // The page size never goes below 50. A request for 10 rows is sent as 50.
            if (request.Length < 50)
            {
                request.Length = 50;
            }

            var response = await _cashTransactionService.GetCashTransactionsAsync(request, filterModel);
            // Document numbers are shortened for the table. A number longer than 20 characters
            // becomes its first 20 characters plus "...", and is then trimmed. A trailing comma is
            // removed only from numbers of 20 characters or fewer, since truncated ones end in
            // "...". For example, "0001," becomes "0001".
            foreach (var cashRegister in response.data)
            {
                if (cashRegister.DocumentNumber?.Length > 20)
                {
                            cashRegister.DocumentNumber = cashRegister.DocumentNumber.Substring(0, 20) + "...";
                }

                cashRegister.DocumentNumber = cashRegister.DocumentNumber?.Trim();

                if (cashRegister.DocumentNumber?.EndsWith(",") == true)
                {
                    cashRegister.DocumentNumber = cashRegister.DocumentNumber.Substring(0, cashRegister.DocumentNumber.Length - 1);
                }
            }

            // JSON is denied for GET, which matches the POST-only attribute.
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> Create(string type, string selectedDocType = null)
        {
            var docTypes = await _cashTransactionService.GetDocTypes(type);
            // With no requested type, or no types at all, the first type is used, or null when the
            // list is empty. Otherwise the type whose key matches selectedDocType is used, or null
            // if none matches.
            var selectedDocument = string.IsNullOrEmpty(selectedDocType) || docTypes?.Any() != true
                ? docTypes?.Any() == true ? docTypes.First() : null
                : docTypes.FirstOrDefault(x => x.Key.ToString() == selectedDocType);

            var paymentMethods = await _cashTransactionService.GetPaymentMethods();
            var statuses = _cashTransactionService.GetStatuses();

            var paSysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            // The print menu matches the document kind: disbursement reports for "I", receipt
            // reports otherwise.
            var reportTree = type == "I"
               ? await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TBlagajnaIzd")
               : await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TBlagajnaPre");

            // A new document starts on today's date with the first payment method, the first
            // status, the system currency, the current user as clerk and no items.
            var vm = new CashTransactionViewModel
            {
                Title = type == "I"
                    ? Localizer.Loc.CashDisbursement
                    : Localizer.Loc.CashReceipt,
                DocumentTypeText = selectedDocument?.Text,
                PaymentMethodText = paymentMethods?.FirstOrDefault()?.Text,
                DocumentStatusText = statuses.FirstOrDefault()?.Text,
                CashRegDocument = new CashRegDocument
                {
                    Type = type,
                    Date = DateTime.Now.Date,
                    DocumentType = selectedDocument?.Key.ToString(),
                    Status = statuses.FirstOrDefault()?.Key.ToString(),
                    PaymentMethodId = paymentMethods.FirstOrDefault()?.Key.ToString(),
                    Currency = paSysParams.Currency,
                    Clerk = _authInfo.DisplayName(),
                    Items = new List<CashRegDocumentItem>()
                },
                ReportTreeViewModel = ReportsHelper.FormatReportTree(reportTree, _authInfo),
            };

            return PartialView(vm);
        }

        [HttpGet]
        public async Task<ActionResult> Edit(string acKey, string message)
        {
            var cashDoc = await _cashTransactionService.GetDocumentByAcKey(acKey);

            // An unknown acKey falls back to a blank Create. Its empty type gives receipt titles
            // and the "TBlagajnaPre" report tree.
            if (cashDoc is null)
            {
                return await Create(string.Empty);
            }

            // The formatted key is kept in AcKeyView, and AcKey stays unchanged for later service
            // calls.
            cashDoc.AcKeyView = InvoiceHelper.FormatAcKey(cashDoc.AcKey);

            var docTypes = await _cashTransactionService.GetDocTypes(cashDoc.Type);
            var paymentMethods = await _cashTransactionService.GetPaymentMethods();
            var statuses = _cashTransactionService.GetStatuses();

            var reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken,
                                                                                          cashDoc.Type == "I" ? "TBlagajnaIzd" : "TBlagajnaPre");

            // The display texts come from matching the string form of each lookup key against the
            // document's stored ids. A stored id with no match leaves its text null.
            var vm = new CashTransactionViewModel
            {
                IsEditMode = true,
                Title = cashDoc.Type == "I"
                    ? Localizer.Loc.CashDisbursement
                    : Localizer.Loc.CashReceipt,
                Items = cashDoc.Items?.ToList() ?? new List<CashRegDocumentItem>(),
                Message = message,
                DocumentTypeText = docTypes.FirstOrDefault(q => q.Key.ToString() == cashDoc.DocumentType)?.Text,
                PaymentMethodText = paymentMethods.FirstOrDefault(q => q.Key.ToString() == cashDoc.PaymentMethodId)?.Text,
                DocumentStatusText = statuses.FirstOrDefault(q => q.Key.ToString() == cashDoc.Status)?.Text,
                CashRegDocument = cashDoc,
                ReportTreeViewModel = ReportsHelper.FormatReportTree(reportTree, _authInfo),
                LinkMoveCashReg = cashDoc.LinkMoveCashReg,
                LinkCashReg = cashDoc.LinkCashReg,
                LinkWholesale = cashDoc.LinkWholesale,
                LinkTravelOrder = cashDoc.LinkTravelOrder
            };

            return PartialView("Create", vm);
        }

        [HttpPost]
        public async Task<ActionResult> Save(CashTransactionViewModel model)
        {
            // The header is saved first, because a new document only gets its AcKey from this
            // response.
            var response = await _cashTransactionService.Save(model.CashRegDocument);

            if (model.Items != null && model.Items.Count() > 0)
            {
                foreach (var item in model.Items)
                {
                    // For an existing document, each posted item replaces its stored copy: it is
                    // deleted by QId and then added again.
                    if (!string.IsNullOrEmpty(model.CashRegDocument.AcKey))
                    {
                        await _cashTransactionService.DeleteItem(item.QId);
                        await _cashTransactionService.AddItemAsync(item);
                    }
                    else
                    {
                        // Items of a new document are tied to the AcKey returned by the header
                        // save.
                        item.AcKey = response?.AcKey;
                        await _cashTransactionService.AddItemAsync(item);
                    }
                }
            }

            // Redirects to Index with the saved key, so the page reopens on this document.
            return RedirectToAction(nameof(CashTransactionsController.Index), new { type = model?.CashRegDocument?.Type, acKey = response?.AcKey });
        }

        [HttpGet]
        public async Task<JsonResult> Delete(string acKey)
        {
            // The service response's Message is passed through FormatAcKey before being returned
            // to the client.
            var response = await _cashTransactionService.Delete(acKey);
            response.Message = InvoiceHelper.FormatAcKey(response.Message);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> AddItem(CashRegDocumentItem item)
        {
            // Returns no content. The client only learns success or failure from the HTTP status.
            await _cashTransactionService.AddItemAsync(item);

            return new EmptyResult();
        }

        [HttpGet]
        public async Task<JsonResult> DeleteItem(int qId)
        {
            var response = await _cashTransactionService.DeleteItem(qId);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> CashItems(string acKey, string type)
        {
            // The cash receipt lookup for the type is loaded even when there is no document yet,
            // so the item form always has its options.
            var cashReceipts = await _cashTransactionService.GetCashReceipts(type, null);
            var model = new CashTransactionItemsViewModel
            {
                AcKey = acKey,
                Type = type,
                CashReceipts = cashReceipts.ToList(),
                Items = new List<CashRegDocumentItem>()
            };

            // Without an acKey, the partial renders with an empty item list.
            if (string.IsNullOrEmpty(acKey))
            {
                return PartialView(model);
            }

            var items = await _cashTransactionService.GetItemsAsync(acKey);
            if (items != null)
            {
                var list = items.ToList();
                foreach (var item in list)
                {
                    // Amounts are shown to two decimals, with midpoints rounded away from zero.
                    // For example, 12.345 becomes 12.35 and -12.345 becomes -12.35, where banker's
                    // rounding would give 12.34.
                    item.Amount = decimal.Round(item.Amount, 2, MidpointRounding.AwayFromZero);
                }

                model.Items = list;
            }

            return PartialView(model);
        }

        [HttpGet]
        public async Task<ActionResult> PrintDocument(string acKey)
        {
            // Builds the PDF for a single document from the document and the system parameters,
            // and sends it with the PDF content type.
            var document = await _cashTransactionService.GetDocumentByAcKey(acKey);
            var paSysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var fileContents = _cashTransactionReportService.GetDocumentBytes(document, paSysParams);
            return new FileContentResult(fileContents, "application/pdf");
        }

        [HttpPost]
        public async Task<ActionResult> PrintReport(CashReportViewModel filterModel)
        {
            // TakeAll is set on the filter model before it is mapped and passed to
            // GetCashReportAsync. The report request is the only change from the CashReportList
            // flow.
            filterModel.TakeAll = true;

            var request = Mapper.Map<CashRegisterSearch>(filterModel);
            request = DataTablesHelper.SetFilteringData(request, Request);

            var cashRegisters = await _cashTransactionService.GetCashReportAsync(request, filterModel);
         
            // The report receives the filter itself, so it can print the chosen criteria, and
            // document types from all three sets.
            var reportData = new CashReportData
            {
                CashReportViewModel = filterModel,
                Items = cashRegisters.data,
                PaSysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken),
                DocTypes = await _cashTransactionService.GetDocTypes("B", "P", "I")
            };

            var fileContents = _cashReportService.GetBytes(reportData);
            return new FileContentResult(fileContents, "application/pdf");
        }

        public ActionResult CashReport()
        {
            // The report page opens on the last year. For example, opened on 15 March it covers 15
            // March a year earlier up to the current moment.
            var vm = new CashReportViewModel
            {
                DateFrom = DateTime.Now.AddYears(-1),
                DateTo = DateTime.Now
            };

            return View(vm);
        }

        [HttpPost]
        public async Task<JsonResult> CashReportList(CashReportViewModel filterModel)
        {
            // Same mapping as PrintReport, but without TakeAll.
            var request = Mapper.Map<CashRegisterSearch>(filterModel);
            request = DataTablesHelper.SetFilteringData(request, Request);

            var response = await _cashTransactionService.GetCashReportAsync(request, filterModel);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDocumentTypes(string type)
        {
            // Only a null type defaults to "P". An empty string is passed on unchanged.
            var response = await _cashTransactionService.GetDocTypes(type ?? "P");
            return GetDropdownItems(response);
        }

        [HttpGet]
        public async Task<JsonResult> GetReportDocumentTypes(string setOf, string type1, string type2)
        {
            var response = await _cashTransactionService.GetDocTypes(setOf, type1, type2);
            // For report filters, each item's Key is replaced with its Designation, so dropdown
            // values carry designations instead of the original keys.
            foreach (var lookupItemResponse in response)
            {
                lookupItemResponse.Key = lookupItemResponse.Designation;
            }

            return GetDropdownItems(response);
        }

        [HttpGet]
        public async Task<JsonResult> GetPaymentMethods()
        {
            var response = await _cashTransactionService.GetPaymentMethods();
            return GetDropdownItems(response);
        }

        [HttpGet]
        public JsonResult GetStatuses()
        {
            var response = _cashTransactionService.GetStatuses();
            return GetDropdownItems(response);
        }

        [HttpGet]
        public async Task<JsonResult> GetCashReceipts(string type, string searchTerm = null)
        {
            var response = await _cashTransactionService.GetCashReceipts(type, searchTerm);
            return GetDropdownItems(response);
        }

        /// <summary>
        /// Shared by every lookup endpoint. It converts lookup items to Select2 dropdown data and
        /// allows GET, because those endpoints are GET actions.
        /// </summary>
        private JsonResult GetDropdownItems(IEnumerable<LookupItemResponse> items)
        {
            return Json(Select2Helper.ToSelect2DropdownItems(items, null, true), JsonRequestBehavior.AllowGet);
        }
    }
}
