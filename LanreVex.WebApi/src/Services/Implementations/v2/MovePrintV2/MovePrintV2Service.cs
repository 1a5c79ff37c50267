/*
 * Produces a printable PDF, with optional fiscalization, for a document key on behalf of the
 * current HTTP user. GenerateInvoicePdf resolves the key to an invoice move or, failing that, an
 * order, and branches on the user's localization. For RS it stamps a first print time for certain
 * payment methods. For BA it consults the document type's LPFR server, which can turn the request
 * into an LPFR fiscal call instead of a PDF. PrintPdf either compiles stored-procedure parameters
 * and renders through the print service, fiscalizing first through the WF API when asked, or falls
 * back to a WF API print by key.
 */
using Microsoft.AspNetCore.Http;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.Interfaces.v2.MovePrintV2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApi.Services.Implementations.v2.MovePrintV2
{
    public class MovePrintV2Service : IMovePrintV2Service
    {
        private readonly AppSettings _appSettings;
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITHeMoveV2Manager _theMoveV2Manager;
        private readonly IDocTypeManager _docTypeManager;
        private readonly IPrintServiceV2 _printService;
        private readonly ITheOrderManager _theOrderManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly ITHeMoveFiscalisationManager _tHeMoveFiscalisationManager;
        private readonly ISessionCache _sessionCache;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<MovePrintV2Service> _logger;
        private readonly ITPaReportsManager _reportsManager;
        private readonly IMovePrintInvoiceParamsV2Service _movePrintInvoiceParamsV2Service;
        private readonly IMovePrintOrderParamsV2Service _movePrintOrderParamsV2Service;
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Read from the current HTTP context on every access, so each method here must run inside
        /// a request; every claims helper call takes this principal.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;
        public MovePrintV2Service(IOptions<AppSettings> appSettings, ITheMoveManager theMoveManager, ITHeMoveV2Manager theMoveV2Manager, IDocTypeManager docTypeManager, IPrintServiceV2 printService, ITheOrderManager theOrderManager, IWFApiPrintingClient wFApiPrintingClient, ITPaLogManager tPaLogManager, ITHeMoveFiscalisationManager tHeMoveFiscalisationManager, ISessionCache sessionCache, IUnitOfWork unitOfWork, ILogger<MovePrintV2Service> logger, ITPaReportsManager reportsManager, IMovePrintInvoiceParamsV2Service movePrintInvoiceParamsV2Service, IMovePrintOrderParamsV2Service movePrintOrderParamsV2Service, IHttpContextAccessor httpContextAccessor)
        {
            _appSettings = appSettings.Value;
            _theMoveManager = theMoveManager;
            _theMoveV2Manager = theMoveV2Manager;
            _docTypeManager = docTypeManager;
            _printService = printService;
            _theOrderManager = theOrderManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _tPaLogManager = tPaLogManager;
            _tHeMoveFiscalisationManager = tHeMoveFiscalisationManager;
            _sessionCache = sessionCache;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _reportsManager = reportsManager;
            _movePrintInvoiceParamsV2Service = movePrintInvoiceParamsV2Service;
            _movePrintOrderParamsV2Service = movePrintOrderParamsV2Service;
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// The response always carries model.AcKey, whether it holds fiscal JSON, a printing error
        /// or the print result. Exceptions thrown before the try block reach the caller, such as
        /// those from IssueInvoice or the RS save. Exceptions from printing are logged and returned
        /// as Error.
        /// </summary>
        public async Task<ActionResult<PrintingErrorResponse>> GenerateInvoicePdf(PaasPrintModel model)
        {
            string docType = null;
            string fiscStatus = null;
            int? operatorId = null;
            // An invoice move is looked up first. The order is searched only when no move has this
            // key, so when a move is found the order stays null.
            var invoice = _theMoveManager.GetById(model.AcKey);
            VHeOrder order = null;

            if (invoice != null)
            {
                docType = invoice.AcDocType;
                fiscStatus = invoice.AcFiscStatus;
                operatorId = invoice.AnQid;

                // For RS and a payment method whose AcSetOf is "N", the first print time is
                // stamped and saved once; later prints keep the stored value.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS &&
                    invoice.AcPayMethodNavigation != null &&
                    invoice.AcPayMethodNavigation.AcSetOf == "N")
                {
                    if (!invoice.AdDateTimePrint.HasValue)
                    {
                        invoice.AdDateTimePrint = DateTime.Now;
                        _unitOfWork.Save();
                    }
                }
            }
            else
            {
                order = _theOrderManager.GetByAcKey(model.AcKey);
                if (order != null)
                {
                    docType = order.AcDocType;
                    fiscStatus = order.AcFiscStatus;
                    operatorId = order.AnQid;
                }
                // If neither record exists, docType, fiscStatus and operatorId stay null and
                // printing still proceeds.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS &&
                    order != null &&
                    order.AcPayMethodNavigation != null &&
                    order.AcPayMethodNavigation.AcSetOf == "N")
                {
                    if (!order.AdDateTimePrint.HasValue)
                    {
                        order.AdDateTimePrint = DateTime.Now;
                        _unitOfWork.Save();
                    }
                }
            }

            // Fiscalization is dropped for BA report types that are not fiscally confirmed, and
            // for any document whose status is "0".
            if (model.Fiscalize && UserClaimsHelper.Localization(User) == Localization.Code.BA && !FiscalPrintTypesHelper.IsFiscallyConfirmedType(model.Type))
            {
                model.Fiscalize = false;
            }

            if (model.Fiscalize && fiscStatus == "0")
            {
                model.Fiscalize = false;
            }

            LPFRConnectionData LPFRServer = null;
            // LPFRServer stays null outside BA, so every LPFR check below is false there.
            if (UserClaimsHelper.Localization(User) == Localization.Code.BA)
            {
                LPFRServer = _docTypeManager.GetLPFRServer(docType);
            }

            // For BA with an enabled LPFR server, a fiscalize request on a document not in status
            // "4" is answered with the JSON from IssueInvoice, and no PDF is made. An empty JSON
            // string sets Error to "JSON error.".
            if (fiscStatus != "4" && model.Fiscalize && UserClaimsHelper.Localization(User) == Localization.Code.BA && LPFRServer != null && LPFRServer.IsLPFREnabled)
            {
                var fiscalResponseJson = await _wFApiPrintingClient.IssueInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new LanreVex.WFApi.Contracts.FiscalizationRequest()
                {
                    DocumentKey = model.AcKey
                });
                return new PrintingErrorResponse()
                {
                    Error = string.IsNullOrEmpty(fiscalResponseJson) ? "JSON error." : null,

                    LPFR = true,
                    LPFRJson = fiscalResponseJson,
                    LPFRServer = LPFRServer.FiscalServer,
                    LPFRCheckServer = LPFRServer.CheckConnection,

                    AcKey = model.AcKey
                };
            }

            // Reached only when the LPFR call above was not made. With LPFR enabled, fiscalization
            // is cleared here, so PrintPdf does not call FiscalizeInvoice.
            if (UserClaimsHelper.Localization(User) == Localization.Code.BA && LPFRServer != null && LPFRServer.IsLPFREnabled)
            {
                model.Fiscalize = false;
            }

            try
            {
                var printResponse = await PrintPdf(operatorId, model, invoice, order, LPFRServer != null && LPFRServer.IsLPFREnabled);

                printResponse.AcKey = model.AcKey;

                // A print error returns before the request id step, so a failed print never gets a
                // request id.
                if (!string.IsNullOrEmpty(printResponse.Error))
                {
                    return printResponse;
                }

                if (UserClaimsHelper.Localization(User) == Localization.Code.BA)
                {
                    // A request id is set when fiscalization is still on or the document has
                    // status "4"; SetMoveFiscRequestId does nothing if the row already has one.
                    if (model.Fiscalize || fiscStatus == "4")
                    {
                        SetMoveFiscRequestId(_tHeMoveFiscalisationManager, _unitOfWork, model.AcKey);
                    }
                }

                return printResponse;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "MovePrintV2Service.GenerateInvoicePdf",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = model.AcKey,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });

                return new PrintingErrorResponse()
                {
                    AcKey = model.AcKey,
                    Error = e.Message
                };
            }
        }

        /// <summary>
        /// Chooses how the PDF is rendered. A signature forces the WF API print-by-key fallback, as
        /// does a key with neither invoice nor order, or parameters that compile to null. Otherwise
        /// the report's stored-procedure name selects how the invoice or order becomes a payload
        /// for the print service.
        /// </summary>
        private async Task<PrintingErrorResponse> PrintPdf(int? qId, PaasPrintModel model, THeMove invoice, VHeOrder order, bool isLPFR)
        {
            if (model.Signature != null)
            {
                return await PrintPdfFallback(model);
            }

            // className is null when no report row matches model.Type; it is still passed on to
            // the params services.
            var className = await _reportsManager.Get().Where(x => x.Acreport == model.Type).Select(x => x.AcStoredProcedure).FirstOrDefaultAsync();

            object payload = null;

            if (invoice != null)
            {
                payload = _movePrintInvoiceParamsV2Service.CompileStoredProcedureParams(className, invoice);
            }
            else if (order != null)
            {
                payload = _movePrintOrderParamsV2Service.CompileStoredProcedureParams(className, order);
            }

            if (payload == null)
            {
                return await PrintPdfFallback(model);
            }

            if (model.Fiscalize)
            {
                if (invoice?.AcFiscStatus == "4" && isLPFR)
                {
                    _theMoveV2Manager.AddInvoicePrint(invoice.AcKey, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
                else
                {
                    // When fiscalization is requested, the WF API fiscalizes the document before
                    // the PDF is rendered, and IsOrder tells it the key is an order. Any Error or
                    // Errors text stops the print and returns both joined by a space, so Error "A"
                    // with empty Errors gives "A ".
                    var fiscalResponse = await _wFApiPrintingClient.FiscalizeInvoice(UserClaimsHelper.WFApiData(User, _sessionCache), new FiscalizationRequest()
                    {
                        DocumentKey = model.AcKey,
                        OperatorId = UserClaimsHelper.Id(User),
                        IsOrder = order != null
                    });

                    if (!string.IsNullOrEmpty(fiscalResponse.Error) || !string.IsNullOrEmpty(fiscalResponse.Errors))
                    {
                        return new PrintingErrorResponse()
                        {
                            Error = fiscalResponse.Error + " " + fiscalResponse.Errors
                        };
                    }
                }
            }

            var pdfResponse = await GeneratePdf(model, payload);
            return pdfResponse;
        }

        /// <summary>
        /// Gives a fiscalisation row a request id once. When AcRequestId is empty, it joins the
        /// key, the fiscal date as ddMMyyyy, the company tax number, the invoice amount and today's
        /// local date. A missing amount adds "0", and a missing date or tax number adds nothing.
        /// That string is encrypted and cut to at most 32 characters, AcDataSent becomes "T", and
        /// the change is saved. A row that already has an id is left untouched and nothing is
        /// saved.
        /// </summary>
        internal static void SetMoveFiscRequestId(ITHeMoveFiscalisationManager fiscalisationManager, IUnitOfWork unitOfWork, string acKey)
        {
            var fiscalisation = fiscalisationManager.GetByAcKey(acKey);

            if (string.IsNullOrEmpty(fiscalisation.AcRequestId))
            {
                var str = acKey + (fiscalisation.AdFiscalDate.HasValue ? fiscalisation.AdFiscalDate.Value.ToString("ddMMyyyy") : "") + (fiscalisation.AcCompanyTaxNumber ?? string.Empty) + (fiscalisation.AnInvoiceAmount.HasValue ? fiscalisation.AnInvoiceAmount.ToString() : "0") + DateTime.Now.ToString("ddMMyyyy");
                var encRequestId = SqlPasswordHelper.EncryptEncString(str);

                // For a 44-character result, Substring(12, 32) keeps the last 32 characters;
                // shorter results are kept whole.
                if (encRequestId.Length > 32)
                {
                    encRequestId = encRequestId.Substring(encRequestId.Length - 32, 32);
                }

                fiscalisation.AcRequestId = encRequestId;
                fiscalisation.AcDataSent = "T";

                unitOfWork.Save();
            }
        }

        /// <summary>
        /// Prints through the WF API by document key and report key, exporting as .pdf and passing
        /// the dialog checksum and response through. The request and the response are each written
        /// to the PA log under one new GUID, which also goes into the request as logGUID. The
        /// elapsed time is logged with the request.
        /// </summary>
        private async Task<PrintingErrorResponse> PrintPdfFallback(PaasPrintModel model)
        {
            var generateReportGuid = Guid.NewGuid().ToString();
            var start = DateTime.Now;

            _tPaLogManager.InsertLog(generateReportGuid, $"Request sent (Printing {model.AcKey} {model.Type})", "SeltatixRQ", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

            var req = new PrintingAcKeyRequest()
            {
                FormClassName = string.Empty,
                DocumentKey = model.AcKey,
                ReportKey = model.Type,
                ExportExt = ".pdf",
                Fiscalize = model.Fiscalize,
                DialogChecksum = model.Checksum,
                DialogResponse = model.DialogResponse,
                logGUID = generateReportGuid,
                OperatorId = UserClaimsHelper.Id(User)
            };

            var response = await _wFApiPrintingClient.GetPrintByAcKey(UserClaimsHelper.WFApiData(User, _sessionCache), req, model.Signature);

            _tPaLogManager.InsertLog(generateReportGuid, $"Response received (Printing {model.AcKey} {model.Type})", "SeltatixRS", string.Empty, UserClaimsHelper.Id(User), _appSettings.LogPaas);

            double millis = (DateTime.Now - start).TotalMilliseconds;
            Log(action: nameof(PrintPdfFallback), "Print PDF using PAAS", new { millis, PrintRequest = req });

            return response;
        }

        /// <summary>
        /// Renders the report type with the compiled payload through the print service, then logs
        /// the elapsed milliseconds together with the model and payload.
        /// </summary>
        private async Task<PrintingErrorResponse> GeneratePdf(PaasPrintModel model, object payload)
        {
            var generateReportGuid = Guid.NewGuid().ToString();
            var start = DateTime.Now;            

            var response = await _printService.GeneratePdf(model.Type, payload, 10000);

            double millis = (DateTime.Now - start).TotalMilliseconds;
            Log(action: nameof(GeneratePdf), "Print PDF using PAAS", new { millis, PrintRequest = model, PrintPayload = payload });

            return response;
        }

        /// <summary>
        /// Writes an informational entry with Ok status, tagged with the user, the domain and
        /// "MovePrintV2Service." plus the action. A non-null payload is stored in Request as its
        /// JSON serialization; otherwise Request is null.
        /// </summary>
        private void Log(string action, string message, object payload = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Action = nameof(MovePrintV2Service) + "." + action,
                Area = (int)LogAreaType.API,
                Message = message,
                Status = (int)Contracts.Enums.LogStatus.Ok,
                LogLevel = (int)LogLevel.Information,
                Request = payload != null ? Newtonsoft.Json.JsonConvert.SerializeObject(payload) : null
            });
        }
    }
}
