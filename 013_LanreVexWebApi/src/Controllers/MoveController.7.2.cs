using AutoMapper;
using LanreVex.SelsaVia.Grpc.Services;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApi.Contracts.Enums;
using Microsoft.AspNetCore.Authorization;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models.Workflows;
using SELTATIX.Contracts.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.WFClient.Interfaces;
using System.Xml.Linq;
using SELTATIX.Exports;
using LanreVex.SelsaVia.Grpc.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class MoveController : ControllerBase
    {
        private readonly ITheMoveManager _theMoveManager;
        private readonly ITheMoveItemManager _theMoveItemManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly ITHeMoveFiscalisationManager _tHeMoveFiscalisationManager;
        private readonly IVHeBuyerTypeLookupManager _vHeBuyerTypeLookupManager;
        private readonly IVHeBuyerCostCenterTypeLookupManager _vHeBuyerCostCenterTypeLookupManager;
        private readonly IDocTypeStatusManager _docTypeStatusManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaWorkflowDefinitionManager _tPaWorkflowDefinitionManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;
        private readonly ITmnDocumentManager _tmnDocumentManager;
        private readonly IAuthorizationManager _authorizationManager;

        /// <summary>
        /// Returns 404 only when the manager returns null. An empty result is mapped and returned
        /// as an empty list.
        /// </summary>
        [HttpPost]
        [Route("GetAvailableMoveConnections")]
        public ActionResult<IEnumerable<PaMove>> GetAvailableMoveConnections(GetAvailableMoveConnections model)
        {
            var lista = _theMoveManager.GetAvailableMoveConnections(model);

            if(lista != null)
            {
                return _mapper.Map<List<PaMove>>(lista);
            }
            return NotFound();
        }


        [HttpPost]
        [Route("DocumentsLinkWiz")]
        public ActionResult<List<PaConnectionData>> DocumentsLinkWiz(MoveDocumentLinkWiz model)
        {

            // Exceptions from the manager are logged together with the serialized request and
            // turned into 404, not 500.
            try
            {
                return _theMoveManager.DocumentsLinkWiz(model, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.DocumentsLinkWiz",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });

                return NotFound();
            }

        }


        /// <summary>
        /// Unlike the Create variant, this call does not pass the user id to the manager.
        /// </summary>
        [HttpPost]
        [Route("DocumentsLinkHeaderWiz")]
        public ActionResult<List<MoveDocumentLinkHeaderItems>> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz model)
        {
            try
            {
                var items = _theMoveManager.DocumentsLinkHeaderWiz(model);
                return items;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.DocumentsLinkHeaderWiz",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });
                return NotFound();
            }
        }


        [HttpPost]
        [Route("DocumentsLinkHeaderWizCreate")]
        public ActionResult<List<PaConnectionData>> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz model)
        {

            try
            {
                return _theMoveManager.DocumentsLinkHeaderWizCreate(model, UserClaimsHelper.Id(User));
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.DocumentsLinkHeaderWizCreate",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });

                return NotFound();
            }

        }

        /// <summary>
        /// There is no try/catch here, so manager exceptions reach the framework unhandled.
        /// </summary>
        [HttpGet]
        [Route("MovePosting/{moveAcKey}")]
        public ActionResult<MovePostingResponseModel> MovePosting(string moveAcKey)
        {
            var data = _theMoveManager.MovePosting(moveAcKey);
            return data;
        }

        [HttpGet]
        [Route("MoveIssuedPosting/{moveAcKey}")]
        public ActionResult<MovePostingResponseModel> MoveIssuedPosting(string moveAcKey)
        {
            var data = _theMoveManager.MoveIssuedPosting(moveAcKey);
            return data;
        }

        [HttpGet]
        [Route("MoveStatus/{moveAcKey}")]
        public ActionResult<StatusResponse> GetMoveStatus(string moveAcKey)
        {
            var data = _theMoveManager.GetMoveStatus(moveAcKey);
            return data;
        }

        [HttpGet]
        [Route("InvoiceErrorCorrective/{acKey}")]
        public ActionResult<bool> InvoiceErrorCorrective(string acKey)
        {
            try
            {
                // Any failure sets nothing and answers with 404 after logging, so callers cannot
                // tell a missing key apart from other errors.
                _tHeMoveFiscalisationManager.ChangeFiscalStatus(acKey, "1");
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.InvoiceErrorCorrective",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("CreatePositiveAndStornoDocCG")]
        public ActionResult<List<InvoiceTransferStatistic>> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData model)
        {
            try
            {
                var data = _theMoveManager.CreatePositiveAndStornoDocCG(model, UserClaimsHelper.Id(User));
                return data;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.CreatePositiveAndStornoDocCG",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });

                return NotFound();
            }
        }

        /// <summary>
        /// For an RS user, a document with fiscal status "4" is printed and saved before its fiscal
        /// JSON is updated. The JSON update runs whether or not the document was found.
        /// </summary>
        [HttpPost]
        [Route("LPFRUpdateInvoice")]
        public async Task<ActionResult<bool>> LPFRUpdateInvoice(LPFRUpdateInvoiceModel data)
        {
            var item = _theMoveManager.GetById(data.AcKey);

            if(item != null)
            {
                if(item.AcFiscStatus == "4" && UserClaimsHelper.Localization(User) == Localization.Code.RS)
                {
                    _theMoveManager.PrintInvoice(data.AcKey, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
            }

            var result = await _theMoveManager.UpdateFiscDataJsonRS(data.AcKey, data.Json);
            return result;
        }

        [HttpPost]
        [Route("SaveNote")]
        public ActionResult<bool> SaveNote(SaveNoteModel data)
        {
            // With a line number the note goes on that item, otherwise on the document header. A
            // missing item throws, is logged, and returns 404.
            try
            {
                if (data.AnNo.HasValue)
                {
                    var item = _theMoveItemManager.GetById(data.AcKey, data.AnNo.Value);
                    item.AcNote = data.Note;
                }
                else
                {
                    var item = _theMoveManager.GetById(data.AcKey);
                    item.AcNote = data.Note;
                }
                _unitOfWork.Save();
                return true;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.SaveNote",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)

                });

                return NotFound();
            }
        }

        [HttpGet]
        [Route("GetBuyerTypeLookup/{search?}")]
        public ActionResult<IEnumerable<BuyerTypeLookup>> GetBuyerTypeLookup(string search = "")
        {
            // AsNoTracking keeps the lookup rows out of the change tracker, so a later Save on the
            // shared unit of work does not pick them up.
            var data = _vHeBuyerTypeLookupManager.Get(search).AsNoTracking();

            if (data != null)
            {
                return _mapper.Map<List<BuyerTypeLookup>>(data);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetBuyerCostCenterTypeLookup/{search?}")]
        public ActionResult<IEnumerable<BuyerTypeLookup>> GetBuyerCostCenterTypeLookup(string search = "")
        {
            var data = _vHeBuyerCostCenterTypeLookupManager.Get(search);

            if (data != null)
            {
                return _mapper.Map<List<BuyerTypeLookup>>(data);
            }
            return NotFound();
        }


        /// <summary>
        /// The same query is used by SendToDocumentation to fill in a missing key range.
        /// </summary>
        [HttpPost]
        [Route("GetAcKeysForPrint")]
        public ActionResult<IEnumerable<PrintMultipleResponse>> GetAcKeysForPrint(PrintMultipleRequest data)
        {
            var query = _theMoveManager.GetAcKeysForPrint(data);
            if(query != null)
            {
                return _mapper.Map<List<PrintMultipleResponse>>(query);
            }
            return NotFound();

        }

        /// <summary>
        /// Builds a one-off report template from the request, asks the printing service to send the
        /// key range to the document archive, removes the template again, then can start an
        /// e-invoice workflow for the documents in that range. Any exception is logged and the
        /// action returns null rather than an error result.
        /// </summary>
        [HttpPost]
        [Route("SendToDocumentation")]
        public async Task<WFApi.Contracts.PrintingErrorResponse> SendToDocumentation(PrintMultipleRequest data)
        {
            try
            {

                // When either end of the key range is missing, both ends are replaced by the
                // lowest and highest key the print query returns, so a half-given range is
                // overwritten. If the query returns nothing, the range stays as it came in.
                if (string.IsNullOrEmpty(data.AcKeyFrom) || string.IsNullOrEmpty(data.AcKeyTo))
                {
                    var data2 = _theMoveManager.GetAcKeysForPrint(data).OrderBy(o => o.AcKey).ToList();
                    if(data2 != null && data2.Count() > 0)
                    {
                        data.AcKeyFrom = data2.First().AcKey;
                        data.AcKeyTo = data2.Last().AcKey;
                    }
                    
                }
                

                XDocument doc = XmlHelper.GetXml("SendToDocumentationTemplate");

                doc = XmlHelper.ChangeXML(doc, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                doc = XmlHelper.ChangeXML(doc, "fKljucOD", "Text", !string.IsNullOrEmpty(data.AcKeyFrom) ? data.AcKeyFrom : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fKljucDO", "Text", !string.IsNullOrEmpty(data.AcKeyTo) ? data.AcKeyTo : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fPoslDog", "Text", !string.IsNullOrEmpty(data.DocType) ? data.DocType : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fIzdajatelj", "Text", !string.IsNullOrEmpty(data.Warehouse) ? data.Warehouse : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fPrejemnik", "Text", !string.IsNullOrEmpty(data.Buyer) ? data.Buyer : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fOseba3", "Text", !string.IsNullOrEmpty(data.Recipient) ? data.Recipient : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fReferent", "Text", data.Referent.HasValue ? data.Referent.ToString() : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fClerk", "Text", data.Clerk.HasValue ? data.Clerk.ToString(): string.Empty);
                doc = XmlHelper.ChangeXML(doc, "fDostava", "Text", data.DeliveryType != null ? data.DeliveryType : string.Empty);
                doc = XmlHelper.ChangeXML(doc, "rgSortBy", "ItemIndex", data.OrderBy != null ? data.OrderBy : "-1");
                doc = XmlHelper.ChangeXML(doc, "fPoslovanje", "ItemIndex", data.DefaultPrint != null ? data.DefaultPrint : "-1");
                // Dates are written as "dd. MM. yyyy", and a missing date is written as "0". Other
                // text fields become empty strings, and missing sort or print choices become item
                // index "-1".
                doc = XmlHelper.ChangeXML(doc, "fDatumOD", "EditValue", data.DeliveryNoteFrom.HasValue ? data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumDO", "EditValue", data.DeliveryNoteTo.HasValue ? data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumDDVOD", "EditValue", data.VATDateFrom.HasValue ? data.VATDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumDDVDO", "EditValue", data.VATDateTo.HasValue ? data.VATDateTo.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fRacunOd", "EditValue", data.BillDateFrom.HasValue ? data.BillDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fRacunDo", "EditValue", data.BillDateTo.HasValue ? data.BillDateTo.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumValOD", "EditValue", data.DueDateFrom.HasValue ? data.DueDateFrom.Value.ToString("dd. MM. yyyy") : "0");
                doc = XmlHelper.ChangeXML(doc, "fDatumValDO", "EditValue", data.DueDateTo.HasValue ? data.DueDateTo.Value.ToString("dd. MM. yyyy") : "0");

                // When no status is given, every status of the document type goes into the filter,
                // each quoted and separated by ';'. For example, two statuses give "S1 -
                // Name1";"S2 - Name2". With no statuses for the type, the filter is empty.
                string? statuses = string.Empty;
                if(string.IsNullOrEmpty(data.Status))
                {
                    var query = _docTypeStatusManager.Get(data.DocType);
                    foreach (var item in query)
                    {
                        statuses = statuses + "\"" + item.AcStatus + " - " + item.AcName + "\"" + ";";
                    }
                    statuses = statuses.TrimEnd(';');
                }
                
                // A status given in the request is wrapped in quotes so it has the same shape as
                // one entry of the built list.
                doc = XmlHelper.ChangeXML(doc, "fPoslDogStatus", "CheckedTexts", !string.IsNullOrEmpty(data.Status) ? "\"" + data.Status + "\"" : statuses);

                // A fresh GUID name keeps this temporary template from clashing with other
                // requests for the same user and form.
                var templateName = Guid.NewGuid().ToString();

                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometIzpis",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + doc.ToString()
                };

                // The template and the export setting are saved before the printing call, because
                // the printing service reads the template by its name (FormTemplateName2).
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);

                _unitOfWork.Save();

                // The SI-only form and report keys ask for the extra export step. For other
                // localizations they are sent as empty strings.
                var result = await _wFApiPrintingClient.SendToDocumentation(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new WFApi.Contracts.SendToDocumentationRequest
                    {
                        DocumentKey = data.AcKeyFrom,
                        ReportKey = "mIzpisOdStevDoStev",
                        FormClassName2 = "TPrometIzpis",
                        FormTemplateName2 = templateName,
                        ReportKey2 = "btnMailJournal",
                        IsModal2 = true,
                        PrintEngine = false,
                        Fiscalize = data.Fiscalize,
                        FormClassName3 = UserClaimsHelper.Localization(User) == Localization.Code.SI ? "TPrometESlog" : string.Empty,
                        ReportKey3 = UserClaimsHelper.Localization(User) == Localization.Code.SI ? "bKreirajExport" : string.Empty,
                        DialogChecksum = data.Checksum,
                        DialogResult = data.DialogResult
                    });


                // The template is only needed for this one call, so it is deleted once the call
                // returns. If the call throws, this line is not reached and the template stays.
                _tPaUserTemplateManager.Remove(createTemplateModel);

                _unitOfWork.Save();


                // Document ids are looked up from the range as it stands after the defaulting
                // above.
                var qids = _tmnDocumentManager.GetDocumentQidFromInvoice(data.AcKeyFrom, data.AcKeyTo).ToList();

                // The workflow starts only when printing reported no error and an e-invoice type
                // was requested. An unknown workflow identifier skips it without reporting
                // anything.
                if(string.IsNullOrEmpty(result.Error) && result.PrintingError == null && !string.IsNullOrEmpty(data.SendEInvoiceType))
                {
                    var wf = _tPaWorkflowDefinitionManager.GetByIdentifier(data.SendEInvoiceType);

                    if(wf != null)
                    {
                        List<WFApi.Contracts.WorkflowForDocumentItems> wfDocuments = new List<WFApi.Contracts.WorkflowForDocumentItems>();
                        // The database name is wrapped in square brackets and passed both on each
                        // document item and on the call itself.
                        var databaseName = "[" + _authorizationManager.GetDatabaseName() + "]";
                        qids.ForEach(doc =>
                        {
                            wfDocuments.Add(new WFApi.Contracts.WorkflowForDocumentItems
                            {
                                anDocumentQId = doc.AnDocumentQId,
                                acFormName = "MNDocuments",
                                acPermission = "3",
                                acMarked = "T",
                                acDataBaseName = databaseName
                            });
                        });
                        result.SendEInvoiceResponse = (WFApi.Contracts.SendEInvoiceResponse)await _wFApiPrintingClient.RunWorkflowForDocuments(UserClaimsHelper.WFApiData(User, _sessionCache), wf.anId, wfDocuments, databaseName);
                    }
                }

                return result;

            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.SendToDocumentation",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return null;
            }
        }
    }
}
