/*
 * Backs the issued-invoices billing reports in the shared reports controller. Two page actions
 * fill ViewBag dropdowns and a formatted report tree from the Pantheon API clients. A POST list
 * action feeds a DataTables grid. Two print actions fill blank filters with defaults before asking
 * the API for a PDF. Every API call carries the current user's PantheonWebApiToken. A print with
 * no error comes back as base64 text in JSON, and one with an error is serialized as the API
 * response object itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {
        public async Task<ActionResult> IssuedInvoicesBilling()
        {
            var model = new IssuedInvoicesBillingGridModel();

            // Document types are mapped to view models, then sorted by Id so the dropdown order
            // does not depend on the order the API returns them in.
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetIssuedInvoicesBillingDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypes = docTypes.OrderBy(o => o.Id);
            ViewBag.EnuCodes = Mapper.Map<List<DropdownModel>>(await _pantheonApiFiscalWorkPlaceClient.GetFiltered(CurrentUser.PantheonWebApiToken, string.Empty));
            ViewBag.Buyers = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetBuyersAsync(CurrentUser.PantheonWebApiToken, string.Empty, null));

            // The string key selects which report tree the API returns for this form.
            var response = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometObracunIzdRacIzdRac");
            // A null or empty tree leaves model.ReportTree at its default, so the view gets no
            // tree rather than an empty formatted one.
            if (response != null && response.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(response, _authInfo);
            }


            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> IssuedInvoicesBillingList(IssuedInvoicesBillingGridModel filterModel)
        {
            // The filter model is mapped first, then the helper adds the grid's paging and sorting
            // data read from the raw Request.
            var request = DataTablesHelper.SetFilteringData(Mapper.Map<IssuedBillsRequest>(filterModel), Request);
            // This is assigned after mapping, so it overwrites any Author value the mapping
            // produced.
            request.Author = "POSAndWholesale";

            // Each PaMove returned for the request becomes a WholesaleGridViewModel row, and the
            // result is shaped as the DataTables response that is sent back.
            var response = DataTablesHelper.GenerateDataTablesResponse<PaMove, WholesaleGridViewModel>(
                await _pantheonApiTheMoveClient.GetIssuedBillsAsync(CurrentUser.PantheonWebApiToken, request), filterModel, null);

            foreach (var t in response.data)
            {
                // Each row gets a link built from its document type and key, so the grid can open
                // the matching invoice.
                t.DocTypeUrl = InvoiceUrlHelper.GenerateInvoiceUrl(ControllerContext.RequestContext, t.TypeOfDocument, t.AcKey);
            }

            // GET is allowed on the JSON even though the action only accepts POST.
            return Json(response, JsonRequestBehavior.AllowGet);

        }

        public async Task<ActionResult> IssuedInvoicesBillingPrint(IssuedInvoicesBillingGridModel filterModel)
        {
            // A blank DocType means every designated billing document type, joined with commas;
            // types "A" and "B" give "A,B".
            if (string.IsNullOrEmpty(filterModel.DocType))
            {
                var designatedDocType = await _pantheonApiDocumentTypeClient.GetIssuedInvoicesBillingDocTypes(CurrentUser.PantheonWebApiToken);
                filterModel.DocType = string.Join(",", designatedDocType.Select(s => s.DocType));
            }

            if (string.IsNullOrEmpty(filterModel.SetOfItem))
            {
                // Set-item ids that are null or empty are dropped before joining, so the list
                // holds no empty entries such as "X,,Y".
                var setOfItem = (await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken)).Where(x => !string.IsNullOrEmpty(x.Id)).Select(s => s.Id);
                filterModel.SetOfItem = string.Join(",", setOfItem.ToList());
            }

            var response = await _pantheonApiTheMoveClient.IssuedInvoicesBillingMEPrint(CurrentUser.PantheonWebApiToken, Mapper.Map<IssuedInvoiceBillingPrintModel>(filterModel));

            // A null ActionResult makes MVC send an empty response.
            if (response == null) return null;

            // An empty Error means the Stream holds the PDF.
            if (string.IsNullOrEmpty(response.Error))
            {
                // The Content-Disposition file name ends with the current local date in dd_MM_yyyy
                // form.
                if (Response != null)
                    Response.Headers.Add("Content-Disposition",
                        $"inline; filename=IssuedInvoicesBilling_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");

                // Base64 makes the data about a third larger, so a 3 MB PDF becomes about 4 MB of
                // text; MaxJsonLength is lifted to int.MaxValue so large reports can still be
                // serialized.
                return new JsonResult
                {
                    Data = Convert.ToBase64String(response.Stream),
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                    MaxJsonLength = int.MaxValue
                };
            }

            // On error the whole response, including Error, goes back as JSON so the client can
            // show it.
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [SiteHelp(HelpId = "1000001753", ExampleHelpId = "1000003438")]
        public async Task<ActionResult> IssuedInvoicesBillingDiffInPrice()
        {
            var model = new IssuedInvoicesBillingGridModel();

            // Same setup as IssuedInvoicesBilling, except that system users replace the fiscal
            // work places and a different report-tree key is used.
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetIssuedInvoicesBillingDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypes = docTypes.OrderBy(o => o.Id);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetAllSysUsers(CurrentUser.PantheonWebApiToken, null));
            ViewBag.Buyers = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetBuyersAsync(CurrentUser.PantheonWebApiToken, string.Empty, null));

            var response = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometObracunIzdRacRazVCeni");
            if (response != null && response.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(response, _authInfo);
            }


            return View(model);
        }
        /// <summary>
        /// Follows the same default-filling and PDF flow as IssuedInvoicesBillingPrint, but calls
        /// the price-difference print endpoint.
        /// </summary>
        public async Task<ActionResult> IssuedInvoicesBillingDiffInPricePrint(IssuedInvoicesBillingGridModel filterModel)
        {
            if (string.IsNullOrEmpty(filterModel.DocType))
            {
                var designatedDocType = await _pantheonApiDocumentTypeClient.GetIssuedInvoicesBillingDocTypes(CurrentUser.PantheonWebApiToken);
                // The null-conditional call here differs from the plain Select in
                // IssuedInvoicesBillingPrint.
                filterModel.DocType = string.Join(",", designatedDocType?.Select(s => s.DocType));
            }

            if (string.IsNullOrEmpty(filterModel.SetOfItem))
            {
                var setOfItem = (await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken)).Where(x => !string.IsNullOrEmpty(x.Id)).Select(s => s.Id);
                filterModel.SetOfItem = string.Join(",", setOfItem.ToList());
            }

            var response = await _pantheonApiTheMoveClient.IssuedInvoicesBillingDiffInPricePrint(CurrentUser.PantheonWebApiToken, Mapper.Map<IssuedInvoiceBillingPrintModel>(filterModel));

            if (response == null) return null;

            if (string.IsNullOrEmpty(response.Error))
            {
                if (Response != null)
                    Response.Headers.Add("Content-Disposition",
                        $"inline; filename=IssuedInvoicesBillingDiffInPrice_{DateTime.Now.ToString("dd_MM_yyyy")}.pdf");

                return new JsonResult
                {
                    Data = Convert.ToBase64String(response.Stream),
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                    MaxJsonLength = int.MaxValue
                };
            }

            return Json(response, JsonRequestBehavior.DenyGet);
        }
    }
}
