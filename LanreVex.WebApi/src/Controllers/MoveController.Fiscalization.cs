/*
 * Exposes invoice endpoints for fiscalization, cancellation, printing and lookup. Each action
 * loads a move through _theMoveManager. The user's localization, demo flag and the move's
 * AcFiscStatus then decide whether to call the fiscal printer client, the WF API printing client
 * or neither. Results are mapped with AutoMapper into response contracts. WF API calls take
 * connection data built from the user's claims and _sessionCache, and entity changes are persisted
 * through _unitOfWork.Save(). CancelInvoiceAndCreateCopy has an ordered sequence: cancel,
 * fiscalize the cancellation, create a copy, update it, then link it to the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

#pragma warning disable CA1416

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Delegates entirely to GetInvoiceDetails and returns its awaited result unchanged; no
        /// null check happens here.
        /// </summary>
        [HttpGet]
        [Route("Invoice/{acKey}")]
        public async Task<ActionResult<PaMoveInvoice>> Invoice(string acKey)
        {
            var theMove = await GetInvoiceDetails(acKey);
            return theMove;
        }
        

        /// <summary>
        /// Projects the most recent move of the document type into InvoiceRedux. The user's
        /// localization and the trimmed company code are passed as projection parameters.
        /// </summary>
        [HttpGet]
        [Route("GetLastInvoiceRedux/{docType}")]
        public ActionResult<InvoiceRedux> GetLastInvoiceByDocType1(string docType)
        {
            var subject = _vpaSysParamManager.Get().Select(c => new
            {
                c.AcCompanyPrtTextA,
                c.AcCompanyPrtTextB,
                c.AcCompanyImage,
                AcCode = c.AcOurCompanyNavigation.AcCode.Trim()
            }).FirstOrDefault();
            var request = _theMoveManager.GetLastByDocType1(docType);
            // The anonymous object supplies values for parameters declared in the InvoiceRedux
            // mapping. FirstOrDefault yields null when no move of this type exists, and that null
            // is returned as the body.
            var item = _mapper.ProjectTo<InvoiceRedux>(request, new { Localization = UserClaimsHelper.Localization(User), subject.AcCode }).FirstOrDefault();

            return item;
        }

        [HttpGet]
        [Route("GetLastInsertedUnfiscalizedInvoice/{docType}")]
        public ActionResult<string> GetLastInsertedUnfiscalizedInvoiceByDocType(string docType)
        {
            var theMove = _theMoveManager.GetLastInsertedByDocType(docType);
            // Returns null both when no move exists and when its status is "4", so callers cannot
            // tell these cases apart. Any other status returns the move's AcKey.
            return theMove == null || theMove.AcFiscStatus == "4" ? null : theMove.AcKey;
        }

        [HttpPost]
        [Route("CancelInvoice")]
        public ActionResult<InvoiceCancelResponseData> CancelInvoice(InvoiceCancelData data)
        {
            // With CheckLastMove set, cancellation is refused whenever any move of data.DocType
            // exists. The check does not compare that move to the one being cancelled.
            if (data.CheckLastMove)
            {
                var lastMove = _theMoveManager.GetLastByDocType1(data.DocType).FirstOrDefault();
                if (lastMove != null)
                    return new InvoiceCancelResponseData
                        { Success = false, Error = LanreVex_Data.Localizations.Localizer.Loc.CanNotCreateCancelation };
            }

            // The manager performs the cancellation with the user's id and localization, and its
            // result is mapped straight into the response.
            return _mapper.Map<InvoiceCancelResponseData>(_theMoveManager.CancelInvoice(data, UserClaimsHelper.Id(User), UserClaimsHelper.Localization(User)));
        }

        [HttpPost]
        [Route("CancelInvoiceAndCreateCopy")]
        public async Task<InvoiceCancelResponseData> CancelInvoiceAndCreateCopy(InvoiceCancelData data)
        {
            // Success keeps its default value unless both the cancellation and the copy are
            // created, so every early outcome reports failure.
            InvoiceCancelResponseData response = new InvoiceCancelResponseData();
            try
            {
                // Creates the cancellation document first. Its key is what the WF API fiscalizes
                // below.
                var cancellationDoc = _mapper.Map<InvoiceCancelResponseData>(_theMoveManager.PosMoveStornoNew(data, UserClaimsHelper.Id(User)));
                if (cancellationDoc != null && !string.IsNullOrEmpty(cancellationDoc.AcKey))
                {
                    response.AcKey = cancellationDoc.AcKey;
                    // The original move is read by data.AcKey and mapped to creation data. The
                    // copy is therefore built from the original's contents, not from the
                    // cancellation document.
                    var move = _mapper.Map<InvoiceCreateData>(_theMoveManager.GetById(data.AcKey));
                    // Demo users skip fiscalization of the cancellation document. For other users
                    // the returned value is not examined, so only an exception from the call
                    // changes the outcome.
                    if (!UserClaimsHelper.IsDemo(User))
                    {
                        var resp = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                        {
                            DocumentKey = cancellationDoc.AcKey
                        });
                    }
                    var copyDoc = _theMoveManager.CreateInvoice(move);
                    if (copyDoc != null && !string.IsNullOrEmpty(copyDoc.AcKey))
                    {
                        // The key is overwritten with the new copy's key. This makes UpdateInvoice
                        // act on the copy, and CreateStornoCopy then links the copy's key to the
                        // original's key.
                        move.AcKey = copyDoc.AcKey;
                        response.AcKeyCopy = copyDoc.AcKey;
                        _theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(move), UserClaimsHelper.Id(User));
                        _theMoveManager.CreateStornoCopy(move.AcKey, data.AcKey, UserClaimsHelper.Id(User));
                        response.Success = true;
                    }
                    else
                    {
                        // The cancellation document already exists at this point. The response
                        // therefore carries its key in AcKey along with the copy's error.
                        response.Error = copyDoc.Error;
                    }
                }
                else
                {
                    response.Error = cancellationDoc.Error;
                }
                return response;
            }
            catch (Exception e)
            {
                // Any exception is logged with the serialized request and returned as a response
                // Error instead of an HTTP error status.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.CancelInvoiceAndCreateCopy",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                response.Error = e.Message;
                return response;
            }
        }

        [HttpGet]
        [Route("PrintInvoice")]
        public async Task<ActionResult> PrintInvoice(string acKey, bool ignoreCopy = false)
        {
            // With ignoreCopy set, nothing is fiscalized, stamped or saved, and the action only
            // returns 200.
            if (!ignoreCopy)
            {
                var head = _theMoveManager.GetById(acKey);
                // For HR when the document type has no LPFR server, printing goes through WF API
                // fiscalization. Every other case uses the local print-date logic.
                if (UserClaimsHelper.Localization(User) == Code.HR && _docTypeManager.GetLPFRServer(head.AcDocType) == null)
                {
                    var resp = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                    {
                        DocumentKey = acKey,
                        OperatorId = UserClaimsHelper.Id(User),
                        IsOrder = false
                    });
                }
                else
                {
                    // The first print only records AdDateTimePrint. Later prints, when the date is
                    // already set, go through the manager's PrintInvoice. Save runs in both cases.
                    if (!head.AdDateTimePrint.HasValue)
                    {
                        head.AdDateTimePrint = DateTime.Now;
                    }
                    else
                    {
                        _theMoveManager.PrintInvoice(acKey, UserClaimsHelper.Id(User));
                    }
                    _unitOfWork.Save();
                }

                // For HR, the fiscal request id is set after either branch.
                if (UserClaimsHelper.Localization(User) == Code.HR)
                {
                    SetMoveFiscRequestId(acKey);
                }
            }
            return Ok();
        }
        
        [HttpGet]
        [Route("GetLpfrFiscalizationData/{acKey}")]
        public async Task<ActionResult<InvoiceFiscalizationResponse>> GetLpfrFiscalizationData(string acKey)
        {
            // The document type is resolved from the move first, then from an order with the same
            // key. If neither has one, or no LPFR server is configured for the type, null is
            // returned.
            string docType = "";
            var move = _theMoveManager.GetById(acKey);
            if (move != null)
            {
                docType = move.AcDocType;
            }
            else
            {
                var order = _theOrderManager.GetByAcKey(acKey);
                if (order != null)
                {
                    docType = order.AcDocType;
                }
            }
            if (string.IsNullOrEmpty(docType))
            {
                return null;
            }

            var lpfrServer = _docTypeManager.GetLPFRServer(docType);

            if (lpfrServer == null)
            {
                return null;
            }

            // IssueInvoice returns a string. An empty or null string gives Success false and
            // Errors ["JSON error."]. A non-empty string gives Success true with Errors null.
            var resp = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
            {
                DocumentKey = acKey
            });

            return new InvoiceFiscalizationResponse
            {
                LPFR = true,
                LPFRJson = resp,
                LPFRServer = lpfrServer.FiscalServer,
                LPFRCheckServer = lpfrServer.CheckConnection,
                Success = !string.IsNullOrEmpty(resp),
                Errors = string.IsNullOrEmpty(resp) ? new List<string>() { "JSON error." } : null,
                AcKey = acKey
            };
        }

        /// <summary>
        /// The machineName route segment is optional and is only forwarded to the fiscal printer
        /// client.
        /// </summary>
        [HttpPost]
        [Route("FiscalizeInvoice/{acKey}/{isTip}/{machineName?}")]
        public async Task<ActionResult<InvoiceFiscalizationResponse>> FiscalizeInvoice(string acKey, bool isTip, string machineName)
        {
            try
            {
                var invoice = _theMoveManager.GetById(acKey);

                // Fiscalization is attempted only when the status is neither "4" nor "0", or when
                // isTip forces it. For example, status "4" with isTip false skips straight to the
                // success response carrying status "4".
                if ((invoice.AcFiscStatus != "4" && invoice.AcFiscStatus != "0") || isTip)
                {
                    // There are three outcomes here. Fiscal printer localizations get printer
                    // requests. Non-demo users go to LPFR or the WF API. Demo users fall through
                    // to the plain success response.
                    if (Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User)))
                    {
                        var printerResponse = _mapper.Map<InvoiceFiscalizationResponse>(await _fiscalizationClient.GetFiscalPrintersRequests(UserClaimsHelper.WFApiData(User, _sessionCache), acKey, machineName));
                        // A null mapped printer response is returned as null rather than as a
                        // failure object.
                        if (printerResponse == null)
                        {
                            return null;
                        }
                        printerResponse.AcKey = acKey;
                        printerResponse.FiscalPrinter = true;
                        return printerResponse;
                    }
                    else if (!UserClaimsHelper.IsDemo(User))
                    {
                        // The LPFR server is looked up only for HR. For any other localization it
                        // stays null, so the LPFR branch below cannot run.
                        LPFRConnectionData lpfrServer = null;
                        if (UserClaimsHelper.Localization(User) == Code.HR)
                        {
                            lpfrServer = _docTypeManager.GetLPFRServer(invoice.AcDocType);
                        }

                        if (UserClaimsHelper.Localization(User) == Code.HR && lpfrServer != null && lpfrServer.IsLPFREnabled)
                        {
                            var lpfrResponse = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                            {
                                DocumentKey = acKey
                            });


                            return new InvoiceFiscalizationResponse
                            {
                                LPFR = true,
                                LPFRJson = lpfrResponse,
                                LPFRServer = lpfrServer.FiscalServer,
                                LPFRCheckServer = lpfrServer.CheckConnection,
                                Success = !string.IsNullOrEmpty(lpfrResponse),
                                Errors = string.IsNullOrEmpty(lpfrResponse) ? new List<string>() { "JSON error." } : null,
                                AcKey = acKey
                            };
                        }
                        else
                        {
                            if (isTip)
                            {
                                // For a tip, each tip fiscalisation record gets its AcType from
                                // the payment method's AcFiscalGroup. The changes are saved before
                                // the WF API call is made. SingleOrDefault throws if two payment
                                // methods share an AcPayMethod, and the catch block then returns
                                // that error.
                                var data = _tHeMoveTipFiscalisationManager.GetByMoveQid(invoice.AnQid).ToList();
                                foreach (var tip in data)
                                {
                                    var payMet = _paymentMethodManager.Get().Where(x => x.AcPayMethod == tip.AcPayMethod).SingleOrDefault();
                                    tip.AcType = payMet.AcFiscalGroup;
                                }

                                _unitOfWork.Save();
                            }

                            var resp = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                            {
                                DocumentKey = acKey,
                                IsTip = isTip,
                                OperatorId = UserClaimsHelper.Id(User)
                            });
                            var response = _mapper.Map<InvoiceFiscalizationResponse>(resp);
                            // The invoice is reloaded before its AcFiscStatus is read. The
                            // response therefore reports the status as stored after the
                            // fiscalization call, not the value loaded at the start.
                            _theMoveManager.Reload(invoice);

                            // IgnoreError is set only for status "2" or "3", and never for the ME
                            // localization.
                            response.IgnoreError = invoice != null && UserClaimsHelper.Localization(User) != Code.ME
                                    && (invoice.AcFiscStatus == "2" || invoice.AcFiscStatus == "3") ? true : false;
                            response.AcKey = acKey;
                            response.FiscStatus = invoice.AcFiscStatus;

                            return response;
                        }
                    }

                }   
                // This is reached when the status guard fails, or for demo users outside fiscal
                // printer localizations. In both cases it reports success with the current status.
                return new InvoiceFiscalizationResponse
                {
                    Success = true,
                    AcKey = acKey,
                    FiscStatus = invoice.AcFiscStatus
                };
            }
            catch (Exception e)
            {
                // Errors are logged with the serialized key and returned as Success false with the
                // exception message, not as an HTTP error.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.FiscalizeInvoice",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });

                return new InvoiceFiscalizationResponse
                {
                    Success = false,
                    AcKey = acKey,
                    Errors = new List<string>() { e.Message }
                };
            }

        }

        [HttpPost]
        [Route("FiscalizationResponse")]
        public async Task<ActionResult<InvoiceFiscalizationPrintersResponsesResponse>> FiscalizationResponse(InvoiceFiscalizationPrintersResponsesRequest model)
        {
            // Printer responses are forwarded only in fiscal printer localizations; everywhere
            // else the action returns null.
            if (Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User)))
            {
                // The key and machine name are passed separately, along with the whole model
                // mapped to the client's request type.
                return _mapper.Map<InvoiceFiscalizationPrintersResponsesResponse>(await _fiscalizationClient.FiscalPrintersResponses(UserClaimsHelper.WFApiData(User, _sessionCache),
                    model.AcKey, model.MachineName, _mapper.Map<FiscalPrintersResponsesRequest>(model)));
            }
            else
            {
                return null;
            }
        }

        [HttpPost]
        [Route("FiscalizeInvoices")]
        public async Task<ActionResult<List<InvoiceFiscalizationResponse>>> FiscalizeInvoices(BillsFiscalizationData data)
        {
            List<InvoiceFiscalizationResponse> response = new List<InvoiceFiscalizationResponse>();
            // Each key is handled on its own, and failures are added to the list. One failing
            // invoice does not stop the rest.
            foreach (var invoice in data.Invoices)
            {
                try
                {
                    var invData = _theMoveManager.GetById(invoice);
                    if(invData != null)
                    {
                        // Status "0" is always skipped, and status "4" is skipped unless IsTip is
                        // set. For example, status "4" with IsTip true goes on to refiscalization.
                        // Skipped keys add no entry to the result list.
                        if (invData.AcFiscStatus == "0" || (invData.AcFiscStatus == "4" && !data.IsTip))
                        {
                            continue;
                        }
                    }
                    
                    InvoiceFiscalizationResponse fpar = new InvoiceFiscalizationResponse();
                    // Status "1" gets a first fiscalization. Every other status that reaches here
                    // is refiscalized, and only that call carries IsTip.
                    if (invData.AcFiscStatus == "1")
                    {
                        var resp = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                        {
                            DocumentKey = invoice,
                            OperatorId = UserClaimsHelper.Id(User),
                        });
                        fpar = _mapper.Map<InvoiceFiscalizationResponse>(resp);
                    }
                    else
                    {
                        var resp = await _wFApiPrintingClient.RefiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest
                        {
                            DocumentKey = invoice,
                            OperatorId = UserClaimsHelper.Id(User),
                            IsTip = data.IsTip
                        });
                        fpar = _mapper.Map<InvoiceFiscalizationResponse>(resp);
                    }
                    // A null mapping adds a failure entry that has no AcKey; the key appears only
                    // inside the error text.
                    if (fpar == null)
                    {
                        response.Add(new InvoiceFiscalizationResponse
                        {
                            Success = false,
                            Errors = new List<string>() { invoice + " - Fiscalization failed" }
                        });
                        continue;
                    }
                    fpar.AcKey = invoice;
                    response.Add(fpar);
                }
                catch (Exception e)
                {
                    // Exception entries also lack AcKey, so callers match them only through the
                    // message.
                    response.Add(new InvoiceFiscalizationResponse
                    {
                        Success = false,
                        Errors = new List<string>() { e.Message }
                    });
                }
            }
            return response;
        }

        [HttpGet]
        [Route ("FiscalizeAllUnconfirmedInvoices")]
        public async Task<ActionResult<List<InvoiceFiscalizationResponse>>> FiscalizeAllUnconfirmedInvoices()
        {
            // Collects the keys of all unconfirmed invoices and reuses FiscalizeInvoices. An empty
            // result gives 404 instead of an empty list.
            var unconfirmed = _theMoveManager.GetUnconfirmedInvoicesForFiscalization().ToList();
            List<string> invoicesToFiscalize = new List<string>();
            if (unconfirmed != null && unconfirmed.Count > 0)
            {
                unconfirmed.ForEach(m => invoicesToFiscalize.Add(m.AcKey));
                // IsTip keeps its default here, so invoices with status "4" are skipped by
                // FiscalizeInvoices.
                return await FiscalizeInvoices(new BillsFiscalizationData { Invoices = invoicesToFiscalize});
            }
            return NotFound();
        }

        /// <summary>
        /// Delegates to the static MovePrintV2Service method, handing it this controller's
        /// fiscalisation manager and unit of work.
        /// </summary>
        private void SetMoveFiscRequestId(string acKey) => Services.Implementations.v2.MovePrintV2.MovePrintV2Service.SetMoveFiscRequestId(_tHeMoveFiscalisationManager, _unitOfWork, acKey);
    }
}
#pragma warning restore CA1416
