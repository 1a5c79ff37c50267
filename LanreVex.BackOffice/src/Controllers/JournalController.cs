/*
 * Serves the back-office pages and AJAX endpoints for cash register journals over a set of
 * injected remote API clients, passing the signed-in user's web API token on every call. Index and
 * ReceivedCashDocuments prepare filter models, ListData feeds a DataTables grid of receipt moves,
 * and Create opens a new journal. The print actions share one path: fetch the journal by id, map
 * it to JournalPrintData, then render it as a view or hand it to a PDF generator. The controller
 * keeps no state of its own between requests besides the clients stored by the constructor.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.WebClient;
using LanreVex.BackOffice.PdfReports;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Both attributes apply to every action in the class, so each endpoint needs the role named
    /// here.
    /// </summary>
    [SiteHelp(HelpId = "1007496", ExampleHelpId = "1000002880")]
    [RedirectAuthorize(Roles = "POSZAKLJBLAG")]
    public class JournalController : Controller
    {
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiCashRegClient _pantheonApiCashRegClient;
        private readonly IPantheonApiCashRegJournalClient _pantheonApiCashRegJournalClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiPosMoveReceiptClient _pantheonApiPosMoveReceiptClient;
        private readonly IPantheonApiRefPosDeviceClient _pantheonApiRefPosDeviceClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        /// <summary>
        /// Has the same interface type as _pantheonApiDocumentTypeClient but is filled from a
        /// separate constructor parameter; Create uses this one and Index uses the other.
        /// </summary>
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;

        /// <summary>
        /// Only stores the injected clients; nothing is checked here, so a missing client fails
        /// only when an action first uses it.
        /// </summary>
        public JournalController(IPantheonApiCashRegClient pantheonApiCashRegClient,
            IPantheonApiDocumentTypeClient documentTypeClient, IPantheonApiSettingsClient pantheonApiSettingsClient,
            IPantheonApiCashRegJournalClient pantheonApiCashRegJournalClient, IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient, 
            IPantheonApiPosMoveReceiptClient pantheonApiPosMoveReceiptClient, IPantheonApiRefPosDeviceClient pantheonApiRefPosDeviceClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient)
        {
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiCashRegClient = pantheonApiCashRegClient;
            _pantheonApiCashRegJournalClient = pantheonApiCashRegJournalClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiPosMoveReceiptClient = pantheonApiPosMoveReceiptClient;
            _pantheonApiRefPosDeviceClient = pantheonApiRefPosDeviceClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _documentTypeClient = documentTypeClient;
        }

        public async Task<ActionResult> Index(bool openNewJournal = false)
        {
            var model = new JournalListViewModel();
            model.Filter.DateTo = DateTime.Now;
            // The document type filter starts from the cashRegisterId claim in the cashier cookie,
            // so the list opens on the current register.
            model.Filter.DocType = CookieHelper.GetCookieClaim<string>(this.Request, JwtToken.CashierCookieName, "cashRegisterId");
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetBillsDocTypes(CurrentUser.PantheonWebApiToken, string.Empty));
            var posSetting = await _pantheonApiSettingsClient.GetPosSettings(CurrentUser.PantheonWebApiToken, model.Filter.DocType, "ZReportPreventCreate");
            // The comparison is exact and case-sensitive: "True" blocks creating a journal, while
            // "true", any other value or a missing setting leaves creation allowed.
            if (posSetting != null && posSetting.Value == "True")
            {
                model.PreventCreateJournal = true;
            }
            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> Create(CashRegCreate data)
        {
            // The journal is created before the document type lookup, so the flag below is read
            // only after the create call has returned.
            var result = await _pantheonApiCashRegClient.CreateJournal(CurrentUser.PantheonWebApiToken, data);
            var document = await _documentTypeClient.GetDocumentTypeById(CurrentUser.PantheonWebApiToken, data.DocType);
            // A document type that is not found gives posFinancialOnly = false instead of an
            // error.
            return Json(new { result, posFinancialOnly = document != null ? document.POSFinancialOnly : false });
        }

        public async Task<ActionResult> ReceivedCashDocuments()
        {
            // Get must return a non-null result, since its three decimal-place values are read
            // directly below.
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var model = new IssuedBillsListViewModel<ReceivedCashDocumentsFilter>();
            // These values let the view format prices, values and quantities with the system-wide
            // precision.
            model.Filter.DefaultDecimalPlacesPrice = sysParams.DefaultDecimalPlacesPrice;
            model.Filter.DefaultDecimalPlacesValue = sysParams.DefaultDecimalPlacesValue;
            model.Filter.DefaultDecimalPlacesQuantity = sysParams.DefaultDecimalPlacesQuantity;
            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> ListData(JournalFilterModel filter)
        {
            var posMoveReceiptRequest = Mapper.Map<PosMoveReceiptListRequest>(filter);
            // The mapped request is then combined with the DataTables paging and sorting data
            // taken from the current request.
            posMoveReceiptRequest = DataTablesHelper.SetFilteringData(posMoveReceiptRequest, Request);
            var result = await _pantheonApiPosMoveReceiptClient.GetAsync(CurrentUser.PantheonWebApiToken, posMoveReceiptRequest);
            // SumAmount is passed as extra data so the grid can show the total for the whole
            // filtered set, not only the current page.
            var response = DataTablesHelper.GenerateDataTablesResponse<PosMoveReceiptListResponse, PosMoveReceiptViewModel>(result, filter, new
            {
                SumAmount = result.SumAmount
            });
            
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Turns a date into the last millisecond of that day, so an inclusive upper bound keeps
        /// everything on that day; midnight plus one day minus 1 ms gives 23:59:59.999.
        /// </summary>
        private DateTime GetDateTo(DateTime date)
        {
            return date.AddDays(1).AddMilliseconds(-1);
        }

        /// <summary>
        /// Caching is switched off so each preview shows the journal as it currently is on the
        /// server.
        /// </summary>
        [OutputCache(Duration = 0, NoStore = true, VaryByParam = "None")]
        public async Task<ActionResult> PrintPreview(string id, string returnUrl, bool closeJournal = false)
        {
            var journalData = await _pantheonApiCashRegClient.GetJournalForPrint(CurrentUser.PantheonWebApiToken, id);
            var journal = Mapper.Map<JournalPrintData>(journalData);
            // Starts as an empty list so the view always receives a non-null list, even when the
            // printer lookup below is skipped.
            journal.PrintSettings = new List<string>();
            // The device and printer settings are fetched only when the journal has a cash
            // register and a move document type.
            if (journal.CashReg != null && !string.IsNullOrEmpty(journal.MoveDocType))
            {
                var device = await _pantheonApiRefPosDeviceClient.GetDeviceByDocType(CurrentUser.PantheonWebApiToken, journal.MoveDocType);
                journal.PrintSettings = await _pantheonApiSettingsClient.GetPrinterSettings(CurrentUser.PantheonWebApiToken, device);
            }
            ViewBag.ReturnUrl =  returnUrl;
            return View(journal);
        }

        [OutputCache(Duration = 0, NoStore = true, VaryByParam = "None")]
        public async Task<ActionResult> Print(string id)
        {
            // Same fetch and mapping as PrintPreview, but without the printer settings or return
            // URL.
            var journalData = await _pantheonApiCashRegClient.GetJournalForPrint(CurrentUser.PantheonWebApiToken, id);
            var journal = Mapper.Map<JournalPrintData>(journalData);
           
            return View(journal);
        }

        public async Task<ActionResult> PrintPdf(string id, bool PaymentMethod, bool Operator, bool Partner, bool Product, bool Tax, bool Invoice)
        {
            var journalData = await _pantheonApiCashRegClient.GetJournalForPrint(CurrentUser.PantheonWebApiToken, id);
            var journal = Mapper.Map<JournalPrintData>(journalData);
            // The six flags are passed straight to the report generator, which decides from them
            // which sections appear.
            var data = JournalReport.Generate(journal, PaymentMethod, Operator, Partner, Product, Tax, Invoice);
            if (data == null)
                return null;

            var result = new FileContentResult(data, "application/pdf");
            // Response is null when the controller runs without an HTTP context, so the header is
            // added only in a real request.
            if (Response != null)
            {
                // "inline" asks the browser to display the PDF rather than download it.
                Response.Headers.Add("Content-Disposition", "inline; filename=Invoice.pdf");
            }
            return result;
        }

        public async Task<ActionResult> PrintSmallPdf(string id, bool PaymentMethod, bool Operator, bool Partner, bool Product, bool Tax, bool Invoice)
        {
            var journalData = await _pantheonApiCashRegClient.GetJournalForPrint(CurrentUser.PantheonWebApiToken, id);
            var journal = Mapper.Map<JournalPrintData>(journalData);
            // Same flow as PrintPdf, with JournalReportSmall used for the smaller report layout.
            var data = JournalReportSmall.Generate(journal, PaymentMethod, Operator, Partner, Product, Tax, Invoice);
            if (data == null)
                return null;

            var result = new FileContentResult(data, "application/pdf");
            if (Response != null)
            {
                Response.Headers.Add("Content-Disposition", "inline; filename=Invoice.pdf");
            }
            return result;
        }

        /// <summary>
        /// Rewrites raw journal print data into display text in place: payment codes become names,
        /// a blank partner name gets a label, and operator logins are shortened.
        /// </summary>
        private void Translate(PrintJournalData data)
        {
            if (data.PaymentData != null && data.PaymentData.Count > 0)
            {
                var availablePaymentMethods = LanreVex.BackOffice.Models.PaymentMethod.GetAvailablePaymentMethods();

                foreach (var item in data.PaymentData)
                {
                    // Codes with no matching available payment method keep their original value.
                    var paymentMethod = availablePaymentMethods.FirstOrDefault(pm => pm.Value == item.payment_method);

                    if (paymentMethod != null)
                    {
                        item.payment_method = paymentMethod.Name;
                    }
                }

            }

            if (data.PartnerData != null && data.PartnerData.Count > 0)
            {
                // Only the first partner with an empty name is relabelled; any later blank names
                // stay empty.
                var firstPartner = data.PartnerData.FirstOrDefault(pd => string.IsNullOrEmpty(pd.partner_name));
                if (firstPartner != null)
                {
                    firstPartner.partner_name = LanreVex_Data.Localizations.Localizer.Loc.PrivateIndividual;
                }

            }

            if (data.OperatorData != null && data.OperatorData.Count > 0)
            {

                foreach (var item in data.OperatorData)
                {
                    if (item.user_name.Contains("@"))
                    {
                        // Keeps the part before the first "@", so "cashier@store" becomes
                        // "cashier".
                        item.user_name = item.user_name.Substring(0, item.user_name.IndexOf("@"));
                    }

                }

            }
        }
        
        /// <summary>
        /// Asks the settings API for the three printer-format settings of the device's document
        /// type and returns the names of the items it sends back; a null device gives an empty
        /// list.
        /// </summary>
        private async Task<List<string>> GetPrinterSettings(CashRegisterDevice device)
        {
            var printerData = new List<string>();

            if (device != null)
            {
                var printSettings = new List<SettingsFilterModel>()
                {
                    new SettingsFilterModel() {Name = "printer_A4", DocType = device.AcDocType, TextValue = "Y"},
                    new SettingsFilterModel() {Name = "printer_80", DocType = device.AcDocType, TextValue = "Y"},
                    new SettingsFilterModel() {Name = "printer_58", DocType = device.AcDocType, TextValue = "Y"},
                };
                printerData = (await _pantheonApiSettingsClient.GetSettingsListAsync(CurrentUser.PantheonWebApiToken, printSettings))
                    .Items.Select(item => item.Name).ToList();
            }
            return printerData;
        }

        [HttpGet]
        public async Task<JsonResult> GetPosSettings(string docType, string setting)
        {
            // Passes the request straight through; a null setting is serialized as JSON null.
            var posSetting = await _pantheonApiSettingsClient.GetPosSettings(CurrentUser.PantheonWebApiToken, docType, setting);
            return Json(posSetting, JsonRequestBehavior.AllowGet);
        }
    }
}
