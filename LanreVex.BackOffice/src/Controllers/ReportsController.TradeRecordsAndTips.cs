/*
 * Serves the back-office report screens for balances, trade records and unconfirmed tips, plus a
 * linked-documents PDF, by calling API clients with the current user's token. Page actions fill
 * the view with dropdown data and, for trade records, a form's report tree. POST list actions map
 * a filter model to a request, merge grid paging data from the HTTP request through
 * DataTablesHelper and return a data-table reply. Print actions send the PDF bytes as one Base64
 * JSON string, or the service result itself when it carries an error. LinkedDocumentsReports
 * instead builds its PDF locally and returns it as a file.
 */
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.BackOffice.Services;
using LanreVex.BackOffice.PdfReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using AutoMapper;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Models.Typeahead;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {
        public async Task<ActionResult> BalancesPrint(BalanceViewModel filterModel)
        {
            // With no DocType chosen, the filter falls back to every balance document type from
            // the API, joined by commas; types "A" and "B" become "A,B". The string is filled in
            // before mapping so the print request always carries a type list.
            if (string.IsNullOrEmpty(filterModel.DocType))
            {
                var docTypes = await _pantheonApiDocumentTypeClient.GetBalanceDocTypes(CurrentUser.PantheonWebApiToken);
                filterModel.DocType = string.Join(",", docTypes.Select(s => { return s.DocType; }));
            }
            var result = await _pantheonApiBalanceClient.BalancePrint(CurrentUser.PantheonWebApiToken, Mapper.Map<BalancePrintRequest>(filterModel));
            // A null client result yields a null action result, which MVC turns into an empty
            // response.
            if (result == null) return null;
            // An empty Error means the print succeeded; otherwise the whole result, error text
            // included, is returned as ordinary JSON instead of a PDF.
            if (string.IsNullOrEmpty(result.Error))
            {
                // Guarded so the action still runs when no response object is present; only the
                // header is skipped.
                if (Response != null)
                {
                    // The file name carries the server's local date in day_month_year form.
                    Response.Headers.Add("Content-Disposition", "inline; filename=Balances_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                }

                // The PDF goes out as Base64, which is about a third longer than the bytes, so a 3
                // MB report becomes a 4 MB string; MaxJsonLength is raised to int.MaxValue so it
                // is not rejected.
                return new JsonResult()
                {
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    Data = Convert.ToBase64String(result.Stream),
                    // Default JSON deserializer will fail for larger strings -> serializer fails -> report cannot be rendered
                    // We have to override a couple of properties to get it to play nice
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [SiteHelp(HelpId = "1000001753", ExampleHelpId = "1000003439")]
        public async Task<ActionResult> TradeRecords()
        {
            var model = new IssuedInvoicesBillingGridModel();

            var docTypesForTradeRecords = await _pantheonApiDocumentTypeClient.GetTradeRecordsDocumentTypes(CurrentUser.PantheonWebApiToken);
            // Document types are sorted by Id so the dropdown keeps a stable order.
            ViewBag.DocTypes = Mapper.Map<List<DocTypeViewModel>>(docTypesForTradeRecords).OrderBy(o => o.Id);
            var paSetItemTypes = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.Types = Mapper.Map<List<DropdownModel>>(paSetItemTypes);
            var warehouses = await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(warehouses);

            // forms tree - requirements DEVA-367
            var reportsReportTrees = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometTDR");
            // The report tree for the "TPrometTDR" form stays unset on the model when the API
            // returns null or an empty list.
            if (reportsReportTrees != null && reportsReportTrees.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(reportsReportTrees, _authInfo);
            }
            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> TradeRecordsList(IssuedInvoicesBillingGridModel filterModel)
        {
            var filter = Mapper.Map<IssuedBillsRequest>(filterModel);
            var request = DataTablesHelper.SetFilteringData(filter, Request);
            // Author is set after the paging data is merged, so "TradeRecords" is the value sent
            // to GetIssuedBillsAsync.
            request.Author = "TradeRecords";
            var items = await _pantheonApiTheMoveClient.GetIssuedBillsAsync(CurrentUser.PantheonWebApiToken, request);
            var data = DataTablesHelper.GenerateDataTablesResponse<PaMove, WholesaleGridViewModel>(items, filterModel);

            // DenyGet matches the HttpPost attribute; the grid only reads this data by POST.
            return Json(data, JsonRequestBehavior.DenyGet);
        }

        public async Task<ActionResult> TradeRecordsPrint(IssuedInvoicesBillingGridModel filterModel)
        {
            var result = await _pantheonApiTheMoveClient.TradeRecordsPrint(CurrentUser.PantheonWebApiToken,
                Mapper.Map<IssuedInvoiceBillingPrintModel>(filterModel));
            if (result == null) return null;
            // Same success test as the balance print: an empty Error means result.Stream holds the
            // PDF.
            if (string.IsNullOrEmpty(result.Error))
            {
                if (Response != null)
                {
                    Response.Headers.Add("Content-Disposition", "inline; filename=TradeRecords_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                }

                return new JsonResult()
                {
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    Data = Convert.ToBase64String(result.Stream),
                    // Default JSON deserializer will fail for larger strings -> serializer fails -> report cannot be rendered
                    // We have to override a couple of properties to get it to play nice
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        #region Active reports in table when generating reports

        /// <summary>
        /// OverrideAuthorization drops controller-level authorization filters and Authorize puts
        /// back only a signed-in check, so any authenticated user can call this and the two actions
        /// below.
        /// </summary>
        [OverrideAuthorization, Authorize]
        public async Task<JsonResult> GetActiveReports(ActiveReportsRequest data)
        {
            var activeReports =await _pantheonApiTPaReportsClient.GetActiveReportsAsync(CurrentUser.PantheonWebApiToken, data);

            return Json(activeReports, JsonRequestBehavior.AllowGet);
        }

        [OverrideAuthorization, Authorize]
        public async Task<JsonResult> GetLastReportPrintForUserAsync(string printType)
        {
            var lastPrintInstanceId = await _pantheonApiTPaReportsClient.GetLastReportPrintForUserAsync(CurrentUser.PantheonWebApiToken, printType);

            return Json(lastPrintInstanceId, JsonRequestBehavior.AllowGet);
        }

        [OverrideAuthorization, Authorize]
        public async Task<JsonResult> GetReportTreeForForm(string formName)
        {
            var reportTreeForForm =await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, formName);

            return Json(reportTreeForForm, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region Neplaćene fakture
        [SiteHelp(HelpId = "1000001442")]
        public ActionResult TipsUnconfirmed()
        {
            if (Request.UrlReferrer == null) //ovo je u slucaju da korisnik pokusava direktnim pristupom da joj pogleda nesto iz lib-a
            {
                // Requests with no referring page are sent back to the reports index instead of
                // rendering the page.
                return RedirectToAction("Index", "Reports");
            }

            return View(new IssuedBillsListViewModel<IssuedBillsFilterModel>());
        }

        [HttpPost]
        public async Task<JsonResult> TipsUnconfirmedData(IssuedBillsDetailedFilterModel filterModel)
        {
            var filter = Mapper.Map<IssuedBillsDetailedRequest>(filterModel);
            var request = DataTablesHelper.SetFilteringData(filter, Request);
            var items = await _pantheonApiTheMoveClient.GetFiscalTipsOverview(CurrentUser.PantheonWebApiToken, request);
            // The service's three totals are passed as a tuple so the grid reply carries amount,
            // VAT and amount-with-VAT sums along with the page of rows.
            var data = DataTablesHelper.GenerateDataTablesResponse<FiscUnfiscalizedInvoice, IssuedBillsUnconfirmedGridData>(items, filterModel, new Tuple<decimal, decimal, decimal>(items.SumAmount, items.SumVat, items.SumAmountWithVat));

            return Json(data, JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> TipsUnconfirmedGetAllIds(IssuedBillsFilterModel filter)
        {
            // TakeAll asks the service for every matching row rather than one page, so the
            // returned keys cover the whole filtered set, for example for a select-all.
            var filterModel = new PaMoveListRequest
            {
                Start = filter.Start,
                Length = filter.Length,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType,
                TakeAll = true,
                Author = filter.Author
            };
            var items = await _pantheonApiTheMoveClient.GetFiscalTipsOverview(CurrentUser.PantheonWebApiToken, filterModel);
            List<string> ids = new List<string>();

            // When the service returns null or no Items, the reply is an empty list rather than an
            // error.
            if (items != null && items.Items != null)
            {
                items.Items.ToList().ForEach(x => { ids.Add(x.AcKey); });
            }
            return Json(ids, JsonRequestBehavior.DenyGet);
        }

        #region Searcher
        [HttpGet]
        public async Task<string> BuyerDropdownValues(string searchTerm = "")
        {
            // The dropdown values are serialized with Json.NET and returned as plain string
            // content, not through a JsonResult.
            return JsonConvert.SerializeObject(await _subjectService.BuyerDropdownValues(searchTerm));
        }
        #endregion
        #endregion

        [OverrideAuthorization, Authorize]
        public async Task<ActionResult> LinkedDocumentsReports(GetBySubjectAndDoc model)
        {
            List < LinkedDocument > items = new List<LinkedDocument>();


            // Type "N" reads linked records from the order client; every other type reads them
            // from the move client. Both are mapped to LinkedDocument so one report generator
            // handles them.
            if (model.Type != "N")
            {
                 items = Mapper.Map<List<LinkedDocument>>(await _pantheonApiTheMoveClient.GetByDoc1orDoc2(CurrentUser.PantheonWebApiToken, model));
            }
            else {
                var orders1 = await _pantheonApiTheOrderClient.GetByDoc1orDoc2(CurrentUser.PantheonWebApiToken, model);
                items = Mapper.Map<List<LinkedDocument>>(orders1);
            }

            var linkedDocsPdfBytes = LinkedDocumentsReport.Generate(items, model.Type);
            // When the generator returns no bytes the client gets a 404 instead of an empty PDF.
            if (linkedDocsPdfBytes == null) return HttpNotFound();

            FileContentResult result = new FileContentResult(linkedDocsPdfBytes, "application/pdf");

            if (Response != null)
            {
                // The file name embeds the requested document, e.g. Doc "123" gives
                // LinkedDocuments_123.pdf, and "inline" asks the browser to show it rather than
                // download it.
                Response.Headers.Add("Content-Disposition", "inline; filename=LinkedDocuments_" + model.Doc + ".pdf");
            }
            return result;
        }
    }
}
