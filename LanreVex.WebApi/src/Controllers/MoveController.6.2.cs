/*
 * Exposes HTTP POST endpoints that work on moves: advance payment confirmation with fiscalization
 * of linked documents, currency and exchange-rate changes, position recalculation, and two billing
 * report prints. The confirmation and recalculation endpoints pass the request and the caller's
 * claims (user id, primary currency, localization) to injected managers. The print endpoints
 * follow a fixed order: build an XML filter template, save it as a temporary user template named
 * by a fresh GUID, call the remote printing client with that GUID, log the request and response,
 * then remove the template. Every endpoint catches any exception, logs the serialized request with
 * the user and domain, and returns null or NotFound.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using SELTATIX.Exports.Enums;
using SELTATIX.Exports.Interfaces;
using SELTATIX.MFA.Interfaces;
using SELTATIX.ObvoVo.Enums;
using LanreVex.SelsaVia;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.EntityFramework;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Queries;
using LanreVex.WebApiDomain.SP.Interfaces;
using LanreVex.WebApiDomain.Utils;
using LanreVex.WebApiLibs.DecodingLictober;
using LanreVex.WebApiLibs.Exceptions;
using LanreVex.WebApiLibs.Reduce;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Confirms an advance payment through the move manager. On success it attaches the advance
        /// payment connections for the document and, for POS requests, fiscalizes each linked
        /// document of type "G".
        /// </summary>
        [HttpPost]
        [Route("AdvancePaymentConfirmation")]
        public async Task<PaAdvancePaymentConfirmationResponse> AdvancePaymentConfirmation(
            PaAdvancePaymentConfirmation data)
        {
            try
            {
                // The manager does the confirmation. Its result is enriched only when
                // FormattedList is non-empty and Error is empty. Otherwise it is returned
                // unchanged, which can also be null.
                var res = _theMoveManager.AdvancePaymentConfirmation(data, UserClaimsHelper.Id(User));

                if (res != null && !string.IsNullOrEmpty(res.FormattedList) && string.IsNullOrEmpty(res.Error))
                {
                    // Assigned before the lookup, so a successful response carries an empty list
                    // rather than null when the document has no connections.
                    res.AdvancePaymentConnections = new List<PaConnectionData>();

                    // Connections are looked up by the request's AcKey and mapped one to one into
                    // PaConnectionData through AutoMapper.
                    var advancePaymentConnections =
                        _vHeViewDocAdvanceManager.GetAllByAcWhereKey(data.AcKey).ToList();

                    if (advancePaymentConnections != null && advancePaymentConnections.Count() > 0)
                    {
                        res.AdvancePaymentConnections =
                            _mapper.Map<List<PaConnectionData>>(advancePaymentConnections);

                        // Fiscalization runs only when IsPOS compares equal to true. Any other
                        // value returns the mapped connections untouched.
                        if (data.IsPOS == true)
                        {
                            // Only connections of type "G" are fiscalized. Each is awaited before
                            // the next starts, so an exception from any of them ends the loop, and
                            // the whole call returns null from the catch block.
                            foreach (var advPay in res.AdvancePaymentConnections.Where(x => x.Type == "G"))
                            {
                                var getMove = _theMoveManager.GetById(advPay.Ackey);
                                // The linked move must exist, its document type must be flagged
                                // "T" for fiscal documents, and its fiscal status must be neither
                                // "4" nor "0". Moves that fail any test are skipped silently.
                                if (getMove != null
                                    && getMove.AcDocTypeNavigation.AcFiscalDocs == "T"
                                    && getMove.AcFiscStatus != "4"
                                    && getMove.AcFiscStatus != "0")
                                {
                                    // The LPFR server is looked up per document type, and only for
                                    // BIH localization. Elsewhere it stays null and the else
                                    // branch is taken.
                                    LPFRConnectionData LPFRServer = null;
                                    if (UserClaimsHelper.Localization(User) == Localization.Code.BIH)
                                    {
                                        LPFRServer = _docTypeManager.GetLPFRServer(getMove.AcDocType);
                                    }

                                    // BIH documents whose type has an LPFR server go through
                                    // IssueInvoice and get the server details copied onto the
                                    // connection. All other cases, including BIH without a server,
                                    // fall to FiscalizeInvoice.
                                    if (UserClaimsHelper.Localization(User) == Localization.Code.BIH && LPFRServer != null)
                                    {
                                        var LDFR = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache),
                                                new WFApi.Contracts.FiscalizationRequest
                                                {
                                                    DocumentKey = advPay.Ackey,
                                                });

                                        // Success is derived solely from whether IssueInvoice
                                        // returned a non-empty string. An empty or null result
                                        // sets Success to false and FiscError to "JSON error.".
                                        advPay.LPFR = true;
                                        advPay.LPFRJson = LDFR;
                                        advPay.LPFRServer = LPFRServer.FiscalServer;
                                        advPay.LPFRCheckServer = LPFRServer.CheckConnection;
                                        advPay.Success = !string.IsNullOrEmpty(LDFR);
                                        advPay.FiscError = string.IsNullOrEmpty(LDFR) ? "JSON error." : null;
                                    }
                                    else
                                    {
                                        // This path sends the operator id with the document key.
                                        // Only a non-empty error from the response is copied onto
                                        // the connection, and Success is not set here.
                                        var response = await _wFApiPrintingClient.FiscalizeInvoice(
                                            UserClaimsHelper.WFApiData(User, _sessionCache),
                                            new WFApi.Contracts.FiscalizationRequest
                                            {
                                                DocumentKey = advPay.Ackey,
                                                OperatorId = UserClaimsHelper.Id(User)
                                            });

                                        if (response != null && !string.IsNullOrEmpty(response.Error))
                                            advPay.FiscError = response.Error;
                                    }
                                }
                            }
                        }
                    }
                }
                
                // The same response object is returned with its AdvancePaymentConnections entries
                // updated in place by the loop above.
                return res;
            }
            catch (Exception e)
            {
                // Any exception from the manager, the mapping or a fiscalization call is logged
                // with the serialized request, so partial results are not returned.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.AdvancePaymentConfirmation",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // Returning null from a Task<T> action is, by default in ASP.NET Core, sent as 204
                // No Content.
                return null;
            }
        }

        /// <summary>
        /// Changes the currency of a move. The manager receives the request, the caller's user id
        /// and the caller's primary currency from the claims.
        /// </summary>
        [HttpPost]
        [Route("ChangeMoveCurrency")]
        public ActionResult<MoveGetOutSumResponse> ChangeMoveCurrency(
            ChangeMoveCurrencyRequest data)
        {
            try
            {
                var res = _theMoveManager.ChangeMoveCurrency(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User));

                // The manager's MoveGetOutSumResponse converts implicitly to ActionResult and is
                // sent as the body.
                return res;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.ChangeMoveCurrency",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // Every failure, whatever its cause, reaches the client as 404 Not Found; the
                // actual message exists only in the log.
                return NotFound();
            }
        }

        /// <summary>
        /// Recalculates a move with a new exchange rate. It gets the same user id and primary
        /// currency from the claims as the currency change.
        /// </summary>
        [HttpPost]
        [Route("RecalculateMoveWithFxRate")]
        public ActionResult<MoveGetOutSumResponse> RecalculateMoveWithFxRate(
            ChangeInvoiceFxRate data)
        {
            try
            {
                var res = _theMoveManager.RecalculateMoveWithFxRate(data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User));

                return res;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.RecalculateMoveWithFxRate",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // As with the currency change, every exception becomes 404 and the detail is only
                // logged.
                return NotFound();
            }
        }

        /// <summary>
        /// Recalculates positions, choosing the manager by the request's Author. The Author is also
        /// passed on to whichever manager runs.
        /// </summary>
        [HttpPost]
        [Route("RecalculateMovePositions")]
        public ActionResult<MoveGetOutSumResponse> RecalculateMovePositions(
            RecalculateMovePositions data)
        {
            try
            {
                // Only the exact, case-sensitive values "OrdersBuyer" and "OrdersSupplier" go to
                // the order manager. Any other Author, including null, is handled as a move.
                if (data.Author == "OrdersBuyer" || data.Author == "OrdersSupplier")
                {
                    return _theOrderManager.RecalculateOrderPositions(
                                                data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User), data.Author);
                }

                return _theMoveManager.RecalculateMovePositions(
                            data, UserClaimsHelper.Id(User), UserClaimsHelper.PrimCurrency(User), data.Author);
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.RecalculateMovePositions",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Prints the issued invoice billing report. It fills the "IssuedInvoicesBilling29" XML
        /// template with the request's filters, stores it as a temporary user template and asks the
        /// printing client for a PDF built from it.
        /// </summary>
        [HttpPost]
        [Route("InvoiceBillingPrintME")]
        public async Task<WFApi.Contracts.PrintingErrorResponse> InvoiceBillingPrintME(
            IssuedInvoiceBillingPrintModel data)
        {
            try
            {
                // Each ChangeXML call takes the current XML and returns it with one property of
                // one named control set. The result is reassigned each time, so the changes
                // accumulate in order.
                var invoiceBilling = XmlHelper.GetXml("IssuedInvoicesBilling29");

                // The report selection is the requested PrintType prefixed with "RPT_". PrintType
                // is also sent below as the ReportKey, so both must agree.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fVrsta", "GetReport", "RPT_" + data.PrintType);
                // Comma-separated lists from the client are stored with semicolons, for example
                // "A,B" becomes "A;B". A null list becomes an empty string.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fPoslDog", "GetWhereComa", data.DocType != null ? data.DocType.Replace(",", ";") : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fVrstaMS", "GetWhereComa", data.SetOfItem != null ? data.SetOfItem.Replace(",", ";") : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fENU", "Text", data.ENU != null ? data.ENU : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "cbIntersection", "Checked", data.CrossSection ? "1" : "0");
                // The type index is 0 when CrossSection is set. Otherwise it is 1 when DateFrom
                // equals DateTo and 2 when they differ.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "rgType", "ItemIndex", data.CrossSection ? "0" : data.DateFrom == data.DateTo ? "1" : "2");
                // Every date filter uses the custom format "dd. MM. yyyy", whose dots and spaces
                // are literal, and "0" stands in for a missing date. The same rule applies to the
                // seven date lines after it.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumOD", "EditValue", data.DeliveryNoteFrom == null ? "0" : data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDO", "EditValue", data.DeliveryNoteTo == null ? "0" : data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumRacOD", "EditValue", data.BillFrom == null ? "0" : data.BillFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumRacDO", "EditValue", data.BillTo == null ? "0" : data.BillTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumValOD", "EditValue", data.DueDateFrom == null ? "0" : data.DueDateFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumValDO", "EditValue", data.DueDateTo == null ? "0" : data.DueDateTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDDVOD", "EditValue", data.VatDateFrom == null ? "0" : data.VatDateFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDDVDO", "EditValue", data.VatDateTo == null ? "0" : data.VatDateTo.Value.ToString("dd. MM. yyyy"));
                // Text filters replace null with an empty string, while index-type controls such
                // as fAktivno below default to "0".
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fBuyer", "Text", data.Buyers != null ? data.Buyers : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fReferent", "Text", data.Clerk != null ? data.Clerk : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fReferentZap", "Text", data.Referent != null ? data.Referent : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDokument1", "Text", data.Order != null ? data.Order : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDokument2", "Text", data.OrderForm != null ? data.OrderForm : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fTipKupca", "Text", data.BuyerType != null ? data.BuyerType : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fAktivno", "ItemIndex", data.Status != null ? data.Status : "0");
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fIdent", "Text", data.Ident != null ? data.Ident : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fWarehouse", "Text", data.Warehouse != null ? data.Warehouse : string.Empty);
                // The district filter is set only for ME localization. Other localizations keep
                // whatever value the template already holds.
                if (UserClaimsHelper.Localization(User) == Localization.Code.ME)
                {
                    invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDistrikt", "ItemIndex", data.District != null ? data.District : "0");
                }
                // The GUID is used as the template name, the log correlation id and the
                // FormTemplateName in the print request, which ties the three together.
                string guid = Guid.NewGuid().ToString();

                // The template belongs to the calling user and is stored under form name
                // "PrometObracunIzdRac" as active, but not public, not default, and not a
                // dashboard or graph entry. AcValue is the filled XML with a UTF-8 declaration
                // prepended.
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
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + invoiceBilling.ToString()
                };

                // The user's PDF export setting for embedded fonts is set before printing.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));

                // The template is saved and committed before GetPrint, because the request refers
                // to it only by the GUID name.
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // Request and response are logged as a pair under the same GUID, with "SeltatixRQ"
                // and "SeltatixRS" and the configured LogPaas setting.
                _tPaLogManager.InsertLog(guid, "Request sent (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // Asks for a PDF of form class "TPrometObracunIzdRac" using the template named by
                // the GUID. The call is awaited, so the template is still present while the print
                // runs.
                var result = await _wFApiPrintingClient.GetPrint(

                        UserClaimsHelper.WFApiData(User, _sessionCache),

                        new WFApi.Contracts.PrintingRequest
                        {
                            FormClassName = "TPrometObracunIzdRac",
                            ReportKey = data.PrintType,
                            ExportExt = ".pdf",
                            logGUID = guid,
                            FormTemplateName = guid,
                        }

                    );

                _tPaLogManager.InsertLog(guid, "Response received (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // The temporary template is deleted and committed once the print result is in
                // hand, and only then is the result returned.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return result;
            }
            catch (Exception e)
            {
                // The log action here is "FiscalReport29", not the route name, so searches for
                // this endpoint's failures must use that value.
                _logger.LogError(new LogModelOut
                {
                    Action = "FiscalReport29",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                // Null here yields an empty response, as in AdvancePaymentConfirmation.
                return null;
            }
        }

        /// <summary>
        /// Prints the billing report for differences in price. The flow is the same as
        /// InvoiceBillingPrintME, but the template is "IssuedInvoicesBillingDiffInPrice" and a
        /// smaller set of filters is filled.
        /// </summary>
        [HttpPost]
        [Route("IssuedInvoicesBillingDiffInPrice")]
        public async Task<WFApi.Contracts.PrintingErrorResponse> IssuedInvoicesBillingDiffInPrice(
            IssuedInvoiceBillingPrintModel data)
        {
            try
            {
                var invoiceBilling = XmlHelper.GetXml("IssuedInvoicesBillingDiffInPrice");

                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fVrsta", "GetReport", "RPT_" + data.PrintType);
                // A second report control, fVrsta2, receives the same "RPT_" + PrintType value as
                // fVrsta.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fVrsta2", "GetReport", "RPT_" + data.PrintType);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fPoslDog", "GetWhereComa", data.DocType != null ? data.DocType.Replace(",", ";") : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fVrstaMS", "GetWhereComa", data.SetOfItem != null ? data.SetOfItem.Replace(",", ";") : string.Empty);
                // Dates use the same "dd. MM. yyyy" format and "0" placeholder as the other print
                // endpoint.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumOD", "EditValue", data.DeliveryNoteFrom == null ? "0" : data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDO", "EditValue", data.DeliveryNoteTo == null ? "0" : data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumRacOD", "EditValue", data.BillFrom == null ? "0" : data.BillFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumRacDO", "EditValue", data.BillTo == null ? "0" : data.BillTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumValOD", "EditValue", data.DueDateFrom == null ? "0" : data.DueDateFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumValDO", "EditValue", data.DueDateTo == null ? "0" : data.DueDateTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDDVOD", "EditValue", data.VatDateFrom == null ? "0" : data.VatDateFrom.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDatumDDVDO", "EditValue", data.VatDateTo == null ? "0" : data.VatDateTo.Value.ToString("dd. MM. yyyy"));
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fBuyer", "Text", data.Buyers != null ? data.Buyers : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fReferent", "Text", data.Clerk != null ? data.Clerk : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fReferentZap", "Text", data.Referent != null ? data.Referent : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDokument1", "Text", data.Order != null ? data.Order : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fDokument2", "Text", data.OrderForm != null ? data.OrderForm : string.Empty);
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fTipKupca", "Text", data.BuyerType != null ? data.BuyerType : string.Empty);
                // ENU, cross-section, type, ident, warehouse and district are not set here, so
                // their template defaults remain.
                invoiceBilling = XmlHelper.ChangeXML(invoiceBilling, "fAktivno", "ItemIndex", data.Status != null ? data.Status : "0");
                // The GUID again names the template, correlates the two log entries and identifies
                // the template in the print request.
                string guid = Guid.NewGuid().ToString();

                // Stored under the same form name as the other print endpoint, which matches the
                // "TPrometObracunIzdRac" form class requested below.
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
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + invoiceBilling.ToString()
                };

                // As in the other print endpoint, the font setting and the template are saved
                // before the remote call, and the template is removed after it.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));

                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                _tPaLogManager.InsertLog(guid, "Request sent (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRQ", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                var result = await _wFApiPrintingClient.GetPrint(

                        UserClaimsHelper.WFApiData(User, _sessionCache),

                        new WFApi.Contracts.PrintingRequest
                        {
                            FormClassName = "TPrometObracunIzdRac",
                            ReportKey = data.PrintType,
                            ExportExt = ".pdf",
                            logGUID = guid,
                            FormTemplateName = guid,
                        }

                    );

                _tPaLogManager.InsertLog(guid, "Response received (Printing TPrometObracunIzdRac " + data.PrintType + ")", "SeltatixRS", "", UserClaimsHelper.Id(User), _appSettings.LogPaas);

                // The temporary template is removed only after the print response has arrived and
                // been logged.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return result;
            }
            catch (Exception e)
            {
                // The log action is "IssuedInvoicesBillingDiffInPrice", and null is returned to
                // the client.
                _logger.LogError(new LogModelOut
                {
                    Action = "IssuedInvoicesBillingDiffInPrice",
                    Area = LogsArea.SeltatixWs,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return null;
            }
        }
    }
}
