/*
 * Serves two report pages and a print endpoint in the reports controller. Each page action loads
 * its dropdown lists from the Pantheon API clients into ViewBag, using the current user's token,
 * and adds the report tree for its form. The print action fills any empty filter with every
 * available value, then asks the move client for the report. It returns the PDF bytes as base64
 * inside JSON, or the result object itself when it carries an error.
 */
using AutoMapper;

using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {
        /// <summary>
        /// Shows the filter page for the issued-invoices report; the print action below reuses the
        /// same grid model as its filter.
        /// </summary>
        [SiteHelp(HelpId = "1000002164")]
        public async Task<ActionResult> IssuedInvoicesBillingKEP()
        {
            var model = new IssuedInvoicesBillingKEPGridModel();
            // Two separate doc type lists are loaded, and both are sorted by Id before they reach
            // the view.
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetKEPDocTypes(CurrentUser.PantheonWebApiToken));
            var docTypesNegProcurement = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocTypeNegProcurement(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypes = docTypes.OrderBy(o => o.Id);
            ViewBag.DocTypesNegProcurement = docTypesNegProcurement.OrderBy(o => o.Id);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetAllSysUsers(CurrentUser.PantheonWebApiToken, null));
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken, false, ""));
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.SetItemTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // The user's last printed report is read here so it can preselect the report at the
            // end of this method.
            string lastPrint = await _pantheonApiTPaReportsClient.GetLastReportPrintForUserAsync(CurrentUser.PantheonWebApiToken, "PrometKEPU_pmNatisni");
            var reportList = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometKEPU");
            // ReportTree is only set when at least one report exists; otherwise it keeps the
            // model's default value.
            if (reportList != null && reportList.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(reportList, _authInfo);
            }

            // An empty lastPrint falls back to the first report in the tree. A null reportList
            // gives an empty string, but an empty list gives null, because FirstOrDefault returns
            // null.
            model.LastPrint = !String.IsNullOrEmpty(lastPrint) ? lastPrint : (reportList != null ? reportList.FirstOrDefault()?.Report : String.Empty);
            return View(model);
        }

        public async Task<ActionResult> IssuedInvoicesBillingKEPPrint(IssuedInvoicesBillingKEPGridModel filterModel)
        {
            // An empty DocType means all KEP doc types, sent as a comma-separated list such as
            // "A,B,C".
            if (string.IsNullOrEmpty(filterModel.DocType))
            {
                var docTypes = await _pantheonApiDocumentTypeClient.GetKEPDocTypes(CurrentUser.PantheonWebApiToken);
                filterModel.DocType = string.Join(",", docTypes.Select(s => s.DocType));
            }

            if (string.IsNullOrEmpty(filterModel.SetOfItem))
            {
                // Set item types with a null or empty Id are dropped, so the joined list has no
                // blank entries.
                var results = (await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken)).Where(x => !string.IsNullOrEmpty(x.Id))
                    .Select(s => s.Id);
                filterModel.SetOfItem = string.Join(",", results.ToList());
            }

            var result = await _pantheonApiTheMoveClient.IssuedInvoicesBillingKEP(CurrentUser.PantheonWebApiToken, Mapper.Map<IssuedInvoiceBillingKEPPrintModel>(filterModel));
            // When the client returns nothing, the action returns null, which MVC renders as an
            // empty response.
            if (result == null)
            {
                return null;
            }
            // No error means the result holds the PDF. MaxJsonLength is raised to Int32.MaxValue
            // so large base64 payloads are not rejected by the serializer's default limit.
            if (string.IsNullOrEmpty(result.Error))
            {
                // Response may be null outside a live request, so the header is only added when it
                // exists; the file name ends with the current date as dd_MM_yyyy.
                Response?.Headers.Add("Content-Disposition", "inline; filename=IssuedInvoicesBillingKEP_" + DateTime.Now.ToString("dd_MM_yyyy") + ".pdf");
                return new JsonResult()
                {
                    Data = Convert.ToBase64String(result.Stream),
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = Int32.MaxValue
                };
            }

            // With an error, the whole result object is serialized, so the caller can read its
            // Error text.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Shows the balances filter page, following the same pattern as the KEP page, but without
        /// a last-print default.
        /// </summary>
        [SiteHelp(HelpId = "1000002549")]
        public async Task<ActionResult> Balances()
        {
            var model = new BalanceViewModel();

            ViewBag.BalanceTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiBalanceClient.GetBalanceTypes(CurrentUser.PantheonWebApiToken));

            ViewBag.DocTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiDocumentTypeClient.GetBalanceDocTypes(CurrentUser.PantheonWebApiToken));

            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient.GetAsync(CurrentUser.PantheonWebApiToken));

            // Cost carriers are requested with a new request object that has no criteria set.
            ViewBag.CostCarriers = Mapper.Map<List<DropdownModel>>(await _pantheonApiCostDrvClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, new SearchCostDrvRequest()));

            ViewBag.Currencies = Mapper.Map<List<DropdownModel>>(await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken));

            // Accounts come from the account card service with a null search argument, not from a
            // Pantheon client.
            ViewBag.Accts = Mapper.Map<List<DropdownModel>>(await _accountCardService.SearchAccounts(null));

            var reportList = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TGKBilancaIzpis");
            if (reportList != null && reportList.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(reportList, _authInfo);
            }

            return View(model);
        }
    }
}
