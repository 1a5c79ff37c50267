/*
 * Exposes HTTP POST endpoints that confirm advance payments, print two issued-invoice billing
 * reports and recalculate moves. AdvancePaymentConfirmation has the move manager confirm the
 * payment, then loads the advance payment connections for the request's AcKey and, under POS or
 * Serbian fiscalize conditions, sends each qualifying "G"-type connected move to the printing
 * client for fiscalization. The two print endpoints fill an XML form template with filter values
 * and save it as a temporary user template named by a fresh GUID. They then ask the printing
 * client for a PDF rendered against that template name and delete the template afterwards. The
 * currency, fx-rate and position endpoints pass the request, the caller's user id and primary
 * currency to the move or order manager, and every endpoint catches exceptions, logs them with the
 * serialized request, and returns null or NotFound.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using SELTATIX.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Method: AdvancePaymentConfirmation
        /// Description: Advance payment confirmation (move) and related advance payment connections (callculations)
        /// Created date: 23.08.2022.
        /// </summary>
        /// <returns>Advance payment confirmation response</returns>
        [HttpPost]
        [Route("AdvancePaymentConfirmation")]
        public async Task<PaAdvancePaymentConfirmationResponse> AdvancePaymentConfirmation(PaAdvancePaymentConfirmation data)
        {
            try
            {
                // The manager does the confirmation synchronously with the caller's user id;
                // everything after this depends only on the response it returns and on the request
                // data.
                var response = _theMoveManager.AdvancePaymentConfirmation(data, UserClaimsHelper.Id(User));

                // Connections are loaded and fiscalization is attempted only when confirmation
                // returned a response with a non-empty FormattedList and an empty Error; otherwise
                // the response, or null, is returned unchanged.
                if (response != null && !string.IsNullOrEmpty(response.FormattedList) && string.IsNullOrEmpty(response.Error))
                {
                    // Starts as an empty list so a successful confirmation with no connections
                    // returns an empty list rather than null.
                    response.AdvancePaymentConnections = new List<PaConnectionData>();
                    // Connections are found by the request's AcKey, not by any key in the
                    // confirmation response, and are materialized once so the count check and the
                    // mapping do not query twice.
                    var advancePaymentConnections = _vHeViewDocAdvanceManager.GetAllByAcWhereKey(data.AcKey).ToList();
                    //calculate advance payment connections if exist
                    if (advancePaymentConnections != null && advancePaymentConnections.Count() > 0)
                    {
                        //get mapped connections
                        response.AdvancePaymentConnections = _mapper.Map<List<PaConnectionData>>(advancePaymentConnections);

                        //send fiscalization request if POS or if Serbian gateway and Fiscalize true and invoice fiscalzation true
                        if (data.IsPOS == true || (data.Fiscalize == true && (UserClaimsHelper.Localization(User) == Localization.Code.RS)))
                        {
                            // Only connections whose Type is exactly "G" are candidates for
                            // fiscalization; the others stay in the mapped list but are never
                            // sent.
                            var genConnections = response.AdvancePaymentConnections.Where(x => x.Type == "G");
                            foreach (var advPay in genConnections)
                            {
                                // Each connection's Ackey is loaded as a full move so its document
                                // type settings and fiscal status can be checked.
                                THeMove advPayMove = _theMoveManager.GetById(advPay.Ackey);

                                // A connection whose move cannot be found, or whose document type
                                // does not have AcFiscalDocs set to "T", is skipped silently.
                                if (advPayMove != null && advPayMove.AcDocTypeNavigation.AcFiscalDocs == "T")
                                {
                                    // AcFiscStatus is compared as a string: moves whose status is
                                    // "4" or "0" are skipped, and any other value, including null,
                                    // goes on to fiscalization.
                                    if (!(advPayMove.AcFiscStatus == 4.ToString()))
                                    {
                                        if (!(advPayMove.AcFiscStatus == 0.ToString()))
                                        {
                                            //if the document has not been fiscalized yet
                                            LPFRConnectionData LPFRServer = null;

                                            //proccess configuration
                                            if (UserClaimsHelper.Localization(User) == Localization.Code.RS)
                                            {
                                                //get document's LPFR server connection and setup if it is enabled (if both NS and PFR are enabled locally at doctype level)
                                                LPFRServer = _docTypeManager.GetLPFRServer(advPayMove.AcDocType);
                                            }

                                            //fiscalize invoice (PFR)
                                            if (UserClaimsHelper.Localization(User) == Localization.Code.RS && LPFRServer != null && LPFRServer.IsLPFREnabled)
                                            {
                                                // With several qualifying connections, each call
                                                // overwrites the response-level LPFR fields, so the
                                                // response keeps the JSON, servers and success flag
                                                // of the last document issued on this path.
                                                string issueInvoiceJson = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache),
                                                new FiscalizationRequest
                                                {
                                                    DocumentKey = advPay.Ackey
                                                });

                                                //fiscalization response
                                                response.LPFR = true;
                                                response.LPFRJson = issueInvoiceJson;
                                                response.LPFRServer = LPFRServer.FiscalServer;
                                                response.LPFRCheckServer = LPFRServer.CheckConnection;
                                                // Success and FiscError are derived only from
                                                // whether the returned JSON is empty: for example,
                                                // an empty string gives Success false and FiscError
                                                // "JSON error.", and any non-empty text gives
                                                // Success true and a null FiscError.
                                                response.Success = !string.IsNullOrEmpty(issueInvoiceJson);
                                                response.FiscError = string.IsNullOrEmpty(issueInvoiceJson) ? "JSON error." : null;
                                            }
                                            else
                                            {
                                                //fiscalize response
                                                FiscalizationPaasResponse? fiscalizeResponse = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache),
                                                   new FiscalizationRequest
                                                   {
                                                       DocumentKey = advPay.Ackey,
                                                       OperatorId = UserClaimsHelper.Id(User)
                                                   });

                                                //write fiscalization error if there is any for advance payment response
                                                if (fiscalizeResponse != null && !string.IsNullOrEmpty(fiscalizeResponse.Error))
                                                {
                                                    // On this path errors are written to the individual
                                                    // connection item rather than to the response, so
                                                    // each connection reports its own failure while
                                                    // Success is left as the manager set it.
                                                    advPay.FiscError = fiscalizeResponse.Error;
                                                }
                                            }

                                            LPFRServer = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached on every path without an exception, whether or not any connection was
                // fiscalized; it can still be null if the manager returned null.
                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut { Action = "Move.AdvancePaymentConfirmation", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                // A null result here looks the same to the caller as a null confirmation from the
                // manager; the details exist only in the log entry written above.
                return null;
            }
        }

        /// <summary>
        /// Method: InvoiceBillingPrintME
        /// Description: Print issued invoices billing report
        /// Created date: 16.12.2022.
        /// </summary>
        [HttpPost]
        [Route("InvoiceBillingPrintME")]
        public async Task<PrintingErrorResponse> InvoiceBillingPrintME(IssuedInvoiceBillingPrintModel data)
        {
            try
            {
                //GET DATA
                XDocument xml = XmlHelper.GetXml("IssuedInvoicesBilling29");
                // The report key sent later as ReportKey is stored in the template with an "RPT_"
                // prefix, for example PrintType "5" becomes "RPT_5".
                xml = XmlHelper.ChangeXML(xml, "fVrsta", "GetReport", "RPT_" + data.PrintType);
                // Comma-separated lists are rewritten with semicolons, for example "A,B" becomes
                // "A;B", and a null list becomes an empty string.
                xml = XmlHelper.ChangeXML(xml, "fPoslDog", "GetWhereComa", data.DocType != null ? data.DocType.Replace(",", ";") : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fVrstaMS", "GetWhereComa", data.SetOfItem != null ? data.SetOfItem.Replace(",", ";") : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fENU", "Text", data.ENU != null ? data.ENU : string.Empty);
                // CrossSection true writes "1" and any other value writes "0" into the checkbox.
                xml = XmlHelper.ChangeXML(xml, "cbIntersection", "Checked", data.CrossSection == true ? "1" : "0");
                // With CrossSection false the index is "1" when DateFrom equals DateTo and "2"
                // otherwise; any other CrossSection value gives "0".
                xml = XmlHelper.ChangeXML(xml, "rgType", "ItemIndex", data.CrossSection == false ? (data.DateFrom == data.DateTo ? "1" : "2") : "0");
                // Dates use the "dd. MM. yyyy" pattern, so 5 March 2023 becomes "05. 03. 2023"; a
                // missing date is written as the string "0" rather than left empty.
                xml = XmlHelper.ChangeXML(xml, "fDatumOD", "EditValue", data.DeliveryNoteFrom != null ? data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDO", "EditValue", data.DeliveryNoteTo != null ? data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumRacOD", "EditValue", data.BillFrom != null ? data.BillFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumRacDO", "EditValue", data.BillTo != null ? data.BillTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumValOD", "EditValue", data.DueDateFrom != null ? data.DueDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumValDO", "EditValue", data.DueDateTo != null ? data.DueDateTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDDVOD", "EditValue", data.VatDateFrom != null ? data.VatDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDDVDO", "EditValue", data.VatDateTo != null ? data.VatDateTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fBuyer", "Text", data.Buyers != null ? data.Buyers : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fReferent", "Text", data.Clerk != null ? data.Clerk : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fReferentZap", "Text", data.Referent != null ? data.Referent : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fDokument1", "Text", data.Order != null ? data.Order : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fDokument2", "Text", data.OrderForm != null ? data.OrderForm : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fTipKupca", "Text", data.BuyerType != null ? data.BuyerType : string.Empty);
                // A null Status selects item index "0".
                xml = XmlHelper.ChangeXML(xml, "fAktivno", "ItemIndex", data.Status != null ? data.Status : "0");
                xml = XmlHelper.ChangeXML(xml, "fIdent", "Text", data.Ident != null ? data.Ident : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fWarehouse", "Text", data.Warehouse != null ? data.Warehouse : string.Empty);
                if (UserClaimsHelper.Localization(User) == Localization.Code.XK)
                {
                    // District is written only for the XK localization; for other localizations
                    // the template keeps whatever fDistrikt value it was loaded with.
                    xml = XmlHelper.ChangeXML(xml, "fDistrikt", "ItemIndex", data.District != null ? data.District : "0");
                }

                //CREATE TEMPLATE OBJECT
                var guid = System.Guid.NewGuid().ToString();
                // The template's AcName is the GUID that also tags both log entries and is passed
                // as FormTemplateName, which ties the stored template to this one print request.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometObracunIzdRac",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };

                //SAVE
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                // The template has to be created and saved before GetPrint, because the print
                // request refers to it only by its GUID name.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                //LOG
                _tPaLogManager.InsertLog(guid, "Request sent (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRQ", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

                //PRINT
                PrintingErrorResponse? response = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new PrintingRequest
                {
                    //PaasRequest
                    logGUID = guid,
                    //PrintingRequest
                    FormClassName = "TPrometObracunIzdRac",
                    ReportKey = data.PrintType,
                    ExportExt = ".pdf",
                    FormTemplateName = guid
                });

                //LOGS AND CLENUP
                _tPaLogManager.InsertLog(guid, "Response received (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRS", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);
                // The template is removed only after a response arrives; if GetPrint or logging
                // throws, control jumps to the catch and the saved template stays in the store.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                // The printing client's response, possibly null, is returned as is, without
                // checking it for errors.
                return response;
            }
            catch (Exception e)
            {
                // Failures of this endpoint are logged under the Action "FiscalReport29", not
                // under the method name.
                _logger.LogError(new LogModelOut { Action = "FiscalReport29", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                return null;
            }
        }

        /// <summary>
        /// Method: IssuedInvoicesBillingDiffInPrice
        /// Description: Print issued invoices billing difference in price report
        /// Created date: 16.12.2022.
        /// </summary>
        [HttpPost]
        [Route("IssuedInvoicesBillingDiffInPrice")]
        public async Task<PrintingErrorResponse> IssuedInvoicesBillingDiffInPrice(IssuedInvoiceBillingPrintModel data)
        {
            try
            {
                // Same flow as InvoiceBillingPrintME but with a different base template, and
                // without the ENU, cross-section, ident, warehouse and district fields.
                XDocument xml = XmlHelper.GetXml("IssuedInvoicesBillingDiffInPrice");
                xml = XmlHelper.ChangeXML(xml, "fVrsta", "GetReport", "RPT_" + data.PrintType);
                // Both report selectors receive the same "RPT_" key, so the two report slots in
                // this template use one report.
                xml = XmlHelper.ChangeXML(xml, "fVrsta2", "GetReport", "RPT_" + data.PrintType);
                // Lists and dates are converted exactly as in InvoiceBillingPrintME: commas become
                // semicolons, and missing values become "" or "0".
                xml = XmlHelper.ChangeXML(xml, "fPoslDog", "GetWhereComa", data.DocType != null ? data.DocType.Replace(",", ";") : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fVrstaMS", "GetWhereComa", data.SetOfItem != null ? data.SetOfItem.Replace(",", ";") : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fDatumOD", "EditValue", data.DeliveryNoteFrom != null ? data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDO", "EditValue", data.DeliveryNoteTo != null ? data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumRacOD", "EditValue", data.BillFrom != null ? data.BillFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumRacDO", "EditValue", data.BillTo != null ? data.BillTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumValOD", "EditValue", data.DueDateFrom != null ? data.DueDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumValDO", "EditValue", data.DueDateTo != null ? data.DueDateTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDDVOD", "EditValue", data.VatDateFrom != null ? data.VatDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fDatumDDVDO", "EditValue", data.VatDateTo != null ? data.VatDateTo.Value.ToString("dd. MM. yyyy") : "0");
                xml = XmlHelper.ChangeXML(xml, "fBuyer", "Text", data.Buyers != null ? data.Buyers : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fReferent", "Text", data.Clerk != null ? data.Clerk : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fReferentZap", "Text", data.Referent != null ? data.Referent : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fDokument1", "Text", data.Order != null ? data.Order : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fDokument2", "Text", data.OrderForm != null ? data.OrderForm : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fTipKupca", "Text", data.BuyerType != null ? data.BuyerType : string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fAktivno", "ItemIndex", data.Status != null ? data.Status : "0");

                // A fresh GUID per call keeps concurrent requests from sharing or deleting each
                // other's temporary template.
                string guid = System.Guid.NewGuid().ToString();

                // The form name and the print form class match InvoiceBillingPrintME; only the XML
                // stored in AcValue tells the two reports apart.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometObracunIzdRac",
                    AcName = guid,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };

                // SAVE
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                // Saved before printing for the same reason as in InvoiceBillingPrintME: the
                // printing client finds the template by its GUID name.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                _tPaLogManager.InsertLog(guid, "Request sent (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRQ", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

                PrintingErrorResponse? response = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache),
                  new PrintingRequest
                  {
                      //PaasRequest
                      logGUID = guid,
                      //PrintingRequest
                      FormClassName = "TPrometObracunIzdRac",
                      ReportKey = data.PrintType,
                      ExportExt = ".pdf",
                      FormTemplateName = guid
                  });

                //LOGS AND CLENUP
                _tPaLogManager.InsertLog(guid, "Response received (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRS", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);
                // As in InvoiceBillingPrintME, removal runs only when printing and logging
                // succeed, and the second save persists the deletion.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return response;
            }
            catch (Exception e)
            {
                // Logged under the method's own name, with the full request serialized for
                // diagnosis.
                _logger.LogError(new LogModelOut { Action = "IssuedInvoicesBillingDiffInPrice", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                return null;
            }
        }

        /// <summary>
        /// Method: ChangeMoveCurrency
        /// Description: Change move currency
        /// Created date: 19.07.2023.
        /// </summary>
        [HttpPost]
        [Route("ChangeMoveCurrency")]
        public ActionResult<MoveGetOutSumResponse> ChangeMoveCurrency(ChangeMoveCurrencyRequest data)
        {
            try
            {
                // The manager gets the request together with the caller's user id and the primary
                // currency taken from the user's claims, and its result is returned directly as
                // the action value.
                return _theMoveManager.ChangeMoveCurrency(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User));
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut { Action = "Move.ChangeMoveCurrency", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                // Any exception, not only a missing move, is reported to the client as 404
                // NotFound with no body; the real cause is available only in the log.
                return NotFound();
            }
        }

        /// <summary>
        /// Method: RecalculateMoveWithFxRate
        /// Description: Recalculate move with fx rate
        /// Created date: 19.07.2023.
        /// </summary>
        [HttpPost]
        [Route("RecalculateMoveWithFxRate")]
        public ActionResult<MoveGetOutSumResponse> RecalculateMoveWithFxRate(ChangeInvoiceFxRate data)
        {
            try
            {
                // Same delegation as ChangeMoveCurrency: the manager receives the request, user id
                // and primary currency from the claims and produces the recalculated sums.
                return _theMoveManager.RecalculateMoveWithFxRate(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User));
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut { Action = "Move.RecalculateMoveWithFxRate", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                // Every failure becomes NotFound, so a client cannot tell a bad exchange rate from
                // a missing move without the log.
                return NotFound();
            }
        }

        /// <summary>
        /// Method: RecalculateMovePositions
        /// Description: Recalculate move positions
        /// Created date: 19.07.2023.
        /// </summary>
        [HttpPost]
        [Route("RecalculateMovePositions")]
        public ActionResult<MoveGetOutSumResponse> RecalculateMovePositions(RecalculateMovePositions data)
        {
            try
            {
                // Routing depends on an exact, case-sensitive match of Author: "OrdersBuyer" or
                // "OrdersSupplier" go to the order manager, and any other value, including null,
                // goes to the move manager.
                if (data.Author == "OrdersBuyer" || data.Author == "OrdersSupplier")
                {
                    //calculate orders positions
                    return _theOrderManager.RecalculateOrderPositions(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User), data.Author);
                }
                else
                {
                    //calculate move positions
                    return _theMoveManager.RecalculateMovePositions(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User), data.Author);
                }
            }
            catch (Exception e)
            {
                // The log entry is tagged "Move.RecalculateMovePositions" even when the order
                // manager branch threw.
                _logger.LogError(new LogModelOut { Action = "Move.RecalculateMovePositions", Area = (int)LogAreaType.API, Domain = UserClaimsHelper.Domain(User), LogLevel = (int)LogLevelType.Error, Message = e.Message, Request = JsonConvert.SerializeObject(data), Status = 0, UserName = UserClaimsHelper.Username(User) });
                // Failures from either manager branch are turned into the same NotFound result.
                return NotFound();
            }
        }
    }
}
