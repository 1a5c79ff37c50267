/*
 * Exposes invoice-move endpoints that read the last invoice of a document type, cancel invoices,
 * cancel and re-create a copy, print, and fiscalize single or batched invoices. Each action reads
 * the caller's id, localization, demo flag and WFApi connection data from the user claims. It
 * pairs the move, order, document-type and payment-method managers with the WFApi printing client
 * and the fiscalization client. Localization picks the route: fiscal-printer localizations use the
 * fiscalization client, while Serbian document types with an LPFR server go through IssueInvoice.
 * FiscalizeAllUnconfirmedInvoices gathers keys and hands them to FiscalizeInvoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PANTHEON.WAIApi.Helpers.Exceptions;
using SELTATIX.Client;
using SELTATIX.Contracts.Enums;
using static SELTATIX.Contracts.Enums.Localization;
using SELTATIX.ObvoVo;
using LanreVex.WebApi.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.ReportGenerator;
using WebApi.Authorization;
using WebApi.Contracts;
using WebApi.Services;

namespace LanreVex.WebApi.Controllers {
	public partial class MoveController : ControllerBase {
		[HttpGet]
		[Route("GetLastInvoiceRedux/{docType}")]
		public ActionResult<InvoiceRedux> GetLastInvoiceByDocType1(string docType) {
			// Only the print texts, the image and the trimmed company code of the first
			// system-parameter row are projected, because they are needed only as mapping
			// parameters below.
			var vpaSysParam = _vpaSysParamManager.Get().Select(c => new { AcCompanyPrtTextA = c.AcCompanyPrtTextA, AcCompanyPrtTextB = c.AcCompanyPrtTextB, AcCompanyImage = c.AcCompanyImage, AcCode = c.AcOurCompanyNavigation.AcCode.Trim() }).FirstOrDefault();
			// AutoMapper matches ProjectTo parameters by member name, so Localization, Header,
			// Footer, Logo, IsDemo and AcOurCompany must keep the names the mapping configuration
			// expects; the result is the first projected invoice or null.
			return _mapper.ProjectTo<InvoiceRedux>(_theMoveManager.GetLastByDocType1(docType), new { Localization = UserClaimsHelper.Localization(User), Header = vpaSysParam.AcCompanyPrtTextA, Footer = vpaSysParam.AcCompanyPrtTextB, Logo = vpaSysParam.AcCompanyImage, IsDemo = UserClaimsHelper.IsDemo(User), AcOurCompany = vpaSysParam.AcCode }).FirstOrDefault();
		}

		[HttpGet]
		[Route("GetLastInsertedUnfiscalizedInvoice/{docType}")]
		public ActionResult<string> GetLastInsertedUnfiscalizedInvoiceByDocType(string docType) {
			var lastMove = _theMoveManager.GetLastInsertedByDocType(docType);
			// Returns the key of the most recently inserted move of the type, but an empty body
			// when no move exists or its fiscal status is "4".
			return lastMove == null || lastMove.AcFiscStatus == "4" ? null : lastMove.AcKey;
		}

		[HttpPost]
		[Route("CancelInvoice")]
		public ActionResult<InvoiceCancelResponseData> CancelInvoice(InvoiceCancelData data) {
			// With CheckLastMove set, any existing move of the document type blocks the cancel and
			// returns the localized error without touching the manager.
			if (data.CheckLastMove) {
				var invoice = _theMoveManager.GetLastByDocType1(data.DocType).FirstOrDefault();
				if (invoice != null) {
					return new InvoiceCancelResponseData { Success = false, Error = LanreVex_Data.Localizations.Localizer.Loc.CanNotCreateCancelation };
				}
			}
			// Otherwise the manager performs the cancellation with the caller's id and
			// localization, and its result is mapped to the response.
			return _mapper.Map<InvoiceCancelResponseData>(_theMoveManager.CancelInvoice(data, UserClaimsHelper.Id(User), UserClaimsHelper.Localization(User)));
		}

		[HttpPost]
		[Route("CancelInvoiceAndCreateCopy")]
		public async Task<InvoiceCancelResponseData> CancelInvoiceAndCreateCopy(InvoiceCancelData data) {
			InvoiceCancelResponseData response = new InvoiceCancelResponseData();
			try {
				// The storno is created first; everything after it depends on it returning a key,
				// and that key is returned as AcKey even if the copy step later fails.
				var cancelResponse = _mapper.Map<InvoiceCancelResponseData>(_theMoveManager.PosMoveStornoNew(data, UserClaimsHelper.Id(User)));
				if (cancelResponse != null && !String.IsNullOrEmpty(cancelResponse.AcKey)) {
					response.AcKey = cancelResponse.AcKey;
					// The original is loaded as create data so its content can seed the copy.
					var move = _mapper.Map<InvoiceCreateData>(_theMoveManager.GetById(data.AcKey));
					if (!UserClaimsHelper.IsDemo(User)) {
						// Outside demo mode the storno document is sent for fiscalization before
						// the copy is created.
						var wfResponse = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = cancelResponse.AcKey });
					}
					var copyInvoice = _theMoveManager.CreateInvoice(move);
					if (copyInvoice != null && !String.IsNullOrEmpty(copyInvoice.AcKey)) {
						// Overwriting move.AcKey with the copy's key makes UpdateInvoice target
						// the copy rather than the original, and CreateStornoCopy then links the
						// copy to the original key.
						move.AcKey = copyInvoice.AcKey;
						response.AcKeyCopy = copyInvoice.AcKey;
						_theMoveManager.UpdateInvoice(_mapper.Map<InvoiceUpdateData>(move), UserClaimsHelper.Id(User));
						_theMoveManager.CreateStornoCopy(move.AcKey, data.AcKey, UserClaimsHelper.Id(User));
						response.Success = true;
					} else {
						response.Error = copyInvoice.Error;
					}
				} else {
					response.Error = cancelResponse.Error;
				}
				return response;
			} catch (Exception e) {
				// Failures are logged and reported through Error with Success left false instead
				// of being rethrown, so the caller always gets a response object.
				_logger.LogError(new LogModelOut {
					Action = "Move.CancelInvoiceAndCreateCopy",
					Area = LogModelOut.LogArea.Backend,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = LogModelOut.LogLogLevel.Error,
					Message = e.Message,
					Request = JsonConvert.SerializeObject(data),
					Status = LogModelOut.LogStatus.Data,
					UserName = UserClaimsHelper.Username(User)
				});
				response.Error = e.Message;
				return response;
			}
		}

		[HttpGet]
		[Route("PrintInvoice")]
		public async Task<ActionResult> PrintInvoice(string acKey, bool ignoreCopy = false) {
			// With ignoreCopy true nothing is loaded, printed or saved, and the action simply
			// returns Ok.
			if (!ignoreCopy) {
				var move = _theMoveManager.GetById(acKey);
				// Serbian users whose document type has no LPFR server print through WFApi
				// fiscalization; every other case records the print locally.
				if (UserClaimsHelper.Localization(User) == Code.Serbia && _docTypeManager.GetLPFRServer(move.AcDocType) == null) {
					await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = acKey, OperatorId = UserClaimsHelper.Id(User), IsOrder = false });
				} else {
					// The first print only stamps AdDateTimePrint; later prints go through the
					// manager's PrintInvoice, and Save persists either change.
					if (!move.AdDateTimePrint.HasValue) {
						move.AdDateTimePrint = DateTime.Now;
					} else {
						_theMoveManager.PrintInvoice(acKey, UserClaimsHelper.Id(User));
					}
					_unitOfWork.Save();
				}
				// Runs for every Serbian request, whichever print branch was taken.
				if (UserClaimsHelper.Localization(User) == Code.Serbia) {
					SetMoveFiscRequestId(acKey);
				}
			}
			return Ok();
		}

		[HttpGet]
		[Route("GetLpfrFiscalizationData/{acKey}")]
		public async Task<ActionResult<InvoiceFiscalizationResponse>> GetLpfrFiscalizationData(string acKey) {
			// The document type comes from the move, or from an order with the same key when no
			// move exists; with neither, or with no LPFR server for that type, the result is null.
			var docType = "";
			var move = _theMoveManager.GetById(acKey);
			if (move != null) {
				docType = move.AcDocType;
			} else {
				var order = _theOrderManager.GetByAcKey(acKey);
				if (order != null) {
					docType = order.AcDocType;
				}
			}
			if (String.IsNullOrEmpty(docType)) {
				return null;
			}
			var LPFRServer = _docTypeManager.GetLPFRServer(docType);
			if (LPFRServer == null) {
				return null;
			}
			var lpfrData = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = acKey });
			// Success depends only on IssueInvoice returning non-empty JSON; an empty reply gives
			// a single "JSON error." entry.
			InvoiceFiscalizationResponse result = new InvoiceFiscalizationResponse {
				LPFR = true,
				LPFRJson = lpfrData,
				LPFRServer = LPFRServer.FiscalServer,
				LPFRCheckServer = LPFRServer.CheckConnection,
				Success = !String.IsNullOrEmpty(lpfrData),
				Errors = String.IsNullOrEmpty(lpfrData) ? new List<string> { "JSON error." } : null,
				AcKey = acKey
			};
			return result;
		}

		[HttpPost]
		[Route("FiscalizeInvoice/{acKey}/{isTip}/{machineName?}")]
		public async Task<ActionResult<InvoiceFiscalizationResponse>> FiscalizeInvoice(string acKey, bool isTip, string? machineName) {
			try {
				var invoice = _theMoveManager.GetById(acKey);
				// Fiscalization proceeds when the status is neither "4" nor "0", or whenever isTip
				// is set; otherwise the action reports success with the current status and makes
				// no calls.
				if ((invoice.AcFiscStatus != "4" && invoice.AcFiscStatus != "0") || isTip) {
					// Fiscal-printer localizations take precedence: the client returns the printer
					// requests for the machine, and a null mapping yields a null result.
					if (Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User))) {
						var fiscalResult = _mapper.Map<InvoiceFiscalizationResponse>(await _fiscalizationClient.GetFiscalPrintersRequests(UserClaimsHelper.WFApiData(User, _sessionCache), acKey, machineName));
						if (fiscalResult == null) { return null; }
						fiscalResult.AcKey = acKey;
						fiscalResult.FiscalPrinter = true;
						return fiscalResult;
					}
					// In demo mode the remaining branches are skipped and control reaches the
					// plain success response.
					if (!UserClaimsHelper.IsDemo(User)) {
						LPFRConnectionData LPFRServer = null;
						if (UserClaimsHelper.Localization(User) == Code.Serbia) {
							LPFRServer = _docTypeManager.GetLPFRServer(invoice.AcDocType);
						}
						// A Serbian invoice whose document type has an enabled LPFR server is
						// issued through LPFR and returned without the WFApi fiscalization call.
						if (UserClaimsHelper.Localization(User) == Code.Serbia && LPFRServer != null && LPFRServer.IsLPFREnabled) {
							var lpfrData = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = acKey });
							InvoiceFiscalizationResponse lpfrResult = new InvoiceFiscalizationResponse {
								LPFR = true,
								LPFRJson = lpfrData,
								LPFRServer = LPFRServer.FiscalServer,
								LPFRCheckServer = LPFRServer.CheckConnection,
								Success = !String.IsNullOrEmpty(lpfrData),
								Errors = String.IsNullOrEmpty(lpfrData) ? new List<string> { "JSON error." } : null,
								AcKey = acKey
							};
							return lpfrResult;
						}
						if (isTip) {
							// Each tip's AcType is set to its payment method's fiscal group and
							// saved before the fiscalization call; SingleOrDefault throws if
							// several methods share the code, which the catch below reports.
							var tips = _tHeMoveTipFiscalisationManager.GetByMoveQid(invoice.AnQid).ToList();
							foreach (var tip in tips) {
								var paymentMethod = _paymentMethodManager.Get().Where(x => x.AcPayMethod == tip.AcPayMethod).SingleOrDefault();
								tip.AcType = paymentMethod.AcFiscalGroup;
							}
							_unitOfWork.Save();
						}
						var fiscalResponse = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = acKey, IsTip = isTip, OperatorId = UserClaimsHelper.Id(User) });
						var result = _mapper.Map<InvoiceFiscalizationResponse>(fiscalResponse);
						// The invoice is reloaded after the service call so the status read below
						// is the stored value, not the one loaded at the start; statuses "2" and
						// "3" set IgnoreError except for Brazil.
						_theMoveManager.Reload(invoice);
						result.IgnoreError = invoice != null && UserClaimsHelper.Localization(User) != Code.Brazil && (invoice.AcFiscStatus == "2" || invoice.AcFiscStatus == "3");
						result.AcKey = acKey;
						result.FiscStatus = invoice.AcFiscStatus;
						return result;
					}
				}
				return new InvoiceFiscalizationResponse {
					Success = true,
					AcKey = acKey,
					FiscStatus = invoice.AcFiscStatus
				};
			} catch (Exception e) {
				// Any exception is logged with the key and returned as a failed response holding
				// the message.
				_logger.LogError(new LogModelOut {
					Action = "Move.FiscalizeInvoice",
					Area = LogModelOut.LogArea.Backend,
					Domain = UserClaimsHelper.Domain(User),
					LogLevel = LogModelOut.LogLogLevel.Error,
					Message = e.Message,
					Request = JsonConvert.SerializeObject(acKey),
					Status = LogModelOut.LogStatus.Data,
					UserName = UserClaimsHelper.Username(User)
				});
				return new InvoiceFiscalizationResponse {
					Success = false,
					AcKey = acKey,
					Errors = new List<string> { e.Message }
				};
			}
		}

		[HttpPost]
		[Route("FiscalizationResponse")]
		public async Task<ActionResult<InvoiceFiscalizationPrintersResponsesResponse>> FiscalizationResponse(InvoiceFiscalizationPrintersResponsesRequest model) {
			// Only fiscal-printer localizations forward the printers' responses for the key and
			// machine; others receive null.
			if (Localization.IsInFiscalPrinterLocalization(UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User))) {
				var response = _mapper.Map<InvoiceFiscalizationPrintersResponsesResponse>(await _fiscalizationClient.FiscalPrintersResponses(UserClaimsHelper.WFApiData(User, _sessionCache), model.AcKey, model.MachineName, _mapper.Map<WFApi.Contracts.FiscalPrintersResponsesRequest>(model)));
				return response;
			}
			return null;
		}

		[HttpPost]
		[Route("FiscalizeInvoices")]
		public async Task<ActionResult<List<InvoiceFiscalizationResponse>>> FiscalizeInvoices([FromBody] BillsFiscalizationData data) {
			List<InvoiceFiscalizationResponse> response = new List<InvoiceFiscalizationResponse>();
			// Each key is handled independently, and a caught exception adds a failed entry so one
			// invoice cannot stop the batch.
			foreach (var invoice in data.Invoices) {
				try {
					var move = _theMoveManager.GetById(invoice);
					if (move != null) {
						// Status "0" is always skipped and "4" is skipped unless IsTip; skipped
						// keys add no entry. For keys A ("1"), B ("0") and C ("3"), A is
						// fiscalized, B skipped and C refiscalized, giving two entries.
						if (move.AcFiscStatus == "0" || (move.AcFiscStatus == "4" && !data.IsTip)) {
							continue;
						}
					}
					InvoiceFiscalizationResponse result = new InvoiceFiscalizationResponse();
					// Status "1" gets a first fiscalization; any other status is refiscalized with
					// the tip flag passed on.
					if (move.AcFiscStatus == "1") {
						var fiscalResponse = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = invoice, OperatorId = UserClaimsHelper.Id(User) });
						result = _mapper.Map<InvoiceFiscalizationResponse>(fiscalResponse);
					} else {
						var fiscalResponse = await _wFApiPrintingClient.RefiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.FiscalizationRequest { DocumentKey = invoice, OperatorId = UserClaimsHelper.Id(User), IsTip = data.IsTip });
						result = _mapper.Map<InvoiceFiscalizationResponse>(fiscalResponse);
					}
					// A null mapped result becomes a failure entry naming the key, without an
					// AcKey.
					if (result == null) {
						response.Add(new InvoiceFiscalizationResponse {
							Success = false,
							Errors = new List<string> { $"{invoice} - Fiscalization failed" }
						});
						continue;
					}
					result.AcKey = invoice;
					response.Add(result);
				} catch (Exception e) {
					response.Add(new InvoiceFiscalizationResponse {
						Success = false,
						Errors = new List<string> { e.Message }
					});
				}
			}
			return response;
		}

		[HttpGet]
		[Route("FiscalizeAllUnconfirmedInvoices")]
		public async Task<ActionResult<List<InvoiceFiscalizationResponse>>> FiscalizeAllUnconfirmedInvoices() {
			// The unconfirmed invoice keys go to FiscalizeInvoices with IsTip at its default
			// false, so status "4" invoices are skipped; an empty set returns NotFound.
			var invoicesForFiscalization = _theMoveManager.GetUnconfirmedInvoicesForFiscalization().ToList();
			List<string> invoicesToFiscalize = new List<string>();
			if (invoicesForFiscalization != null && invoicesForFiscalization.Count > 0) {
				invoicesForFiscalization.ForEach(m => {
					invoicesToFiscalize.Add(m.AcKey);
				});
				return await FiscalizeInvoices(new BillsFiscalizationData { Invoices = invoicesToFiscalize });
			}
			return NotFound();
		}
	}
}
