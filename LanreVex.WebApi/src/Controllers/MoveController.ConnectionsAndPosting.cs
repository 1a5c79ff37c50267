/*
 * HTTP endpoints for moves: connection and link wizards, posting and status queries, fiscal status
 * changes, notes, buyer lookups and batch printing to documentation. Most actions hand the request
 * to a manager and return its result. Several wrap the call in try/catch; on an exception they
 * build a LogModelOut from the user's claims and the serialized request, write it through _logger
 * and return NotFound. Changes made through managers are written with _unitOfWork.Save().
 * SendToDocumentation fills a report XML template, stores it as a temporary user template, calls
 * the printing client, removes the template and can then start a workflow for the documents in the
 * key range.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MimeKit;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// Returns 404 only when the manager gives back null; an empty result still maps to an
        /// empty PaMove list with status 200.
        /// </summary>
        [HttpPost, Route("GetAvailableMoveConnections")]
        public ActionResult<IEnumerable<PaMove>> GetAvailableMoveConnections(GetAvailableMoveConnections model)
        {
            var dataEntiy = _theMoveManager.GetAvailableMoveConnections(model);
            if (dataEntiy != null)
            {
                return _mapper.Map<List<PaMove>>(dataEntiy, opt => { });
            }

            return NotFound();
        }
        
        /// <summary>
        /// The current user's id, read from the claims, goes to the manager with the model. Any
        /// exception is logged and turned into a 404, so the caller cannot tell a failure from a
        /// missing resource.
        /// </summary>
        [HttpPost, Route("DocumentsLinkWiz")]
        public ActionResult<List<PaConnectionData>> DocumentsLinkWiz(MoveDocumentLinkWiz model)
        {
            try
            {
                var dataEntity = _theMoveManager.DocumentsLinkWiz(model, UserClaimsHelper.Id(User));

                return dataEntity;
            }
            catch (System.Exception e)
            {
                // Every catch block in this controller builds the same entry shape. Action names
                // the endpoint, and the request body is serialized with Newtonsoft so the failing
                // input can be read in the log.
                var log = new LogModelOut
                {
                    Action = $"Move.DocumentsLinkWiz",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }
        
        /// <summary>
        /// Read variant of the header wizard: it takes the same model type as
        /// DocumentsLinkHeaderWizCreate but passes no user id to the manager.
        /// </summary>
        [HttpPost, Route("DocumentsLinkHeaderWiz")]
        public ActionResult<List<MoveDocumentLinkHeaderItems>> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz model)
        {
            try
            {
                var dataEntity = _theMoveManager.DocumentsLinkHeaderWiz(model);

                return dataEntity;
            }
            catch (System.Exception e)
            {
                var log = new LogModelOut
                {
                    Action = $"Move.DocumentsLinkHeaderWiz",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }
        
        /// <summary>
        /// Create variant of the header wizard. Unlike DocumentsLinkHeaderWiz it passes the user
        /// id, and it returns connection data rather than header items.
        /// </summary>
        [HttpPost, Route("DocumentsLinkHeaderWizCreate")]
        public ActionResult<List<PaConnectionData>> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz model)
        {
            try
            {
                var dataEntity = _theMoveManager.DocumentsLinkHeaderWizCreate(model, UserClaimsHelper.Id(User));

                return dataEntity;
            }
            catch (System.Exception e)
            {
                var log = new LogModelOut
                {
                    Action = $"Move.DocumentsLinkHeaderWizCreate",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }

        /// <summary>
        /// There is no try/catch here or in the next two actions, so manager exceptions reach the
        /// ASP.NET Core pipeline instead of becoming a logged 404. The model returned is wrapped
        /// into ActionResult implicitly.
        /// </summary>
        [HttpGet, Route("MovePosting/{moveAcKey}")]
        public ActionResult<MovePostingResponseModel> MovePosting(string moveAcKey)
        {
            var result = _theMoveManager.MovePosting(moveAcKey);

            return result;
        }
        [HttpGet, Route("MoveIssuedPosting/{moveAcKey}")]
        public ActionResult<MovePostingResponseModel> MoveIssuedPosting(string moveAcKey)
        {
            var result = _theMoveManager.MoveIssuedPosting(moveAcKey);

            return result;
        }
        [HttpGet, Route("MoveStatus/{moveAcKey}")]
        public ActionResult<StatusResponse> GetMoveStatus(string moveAcKey)
        {
            var result = _theMoveManager.GetMoveStatus(moveAcKey);

            return result;
        }
        
        /// <summary>
        /// Sets the fiscal status of the document with this key to "1" through the fiscalisation
        /// manager and answers true if no exception is thrown.
        /// </summary>
        [HttpGet, Route("InvoiceErrorCorrective/{acKey}")]
        public ActionResult<bool> InvoiceErrorCorrective(string acKey)
        {
            try
            {
                _tHeMoveFiscalisationManager.ChangeFiscalStatus(acKey, "1");

                return true;
            }
            catch (System.Exception e)
            {
                // The request logged here is only the key, serialized as a JSON string.
                var log = new LogModelOut
                {
                    Action = $"Move.InvoiceErrorCorrective",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }
        /// <summary>
        /// Passes the model and the current user's id to the manager and returns its per-invoice
        /// transfer statistics unchanged.
        /// </summary>
        [HttpPost, Route("CreatePositiveAndStornoDocCG")]
        public ActionResult<List<InvoiceTransferStatistic>> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData model)
        {
            try
            {
                var result = _theMoveManager.CreatePositiveAndStornoDocCG(model, UserClaimsHelper.Id(User));

                return result;

            }
            catch (System.Exception e)
            {
                var log = new LogModelOut
                {
                    Action = $"Move.CreatePositiveAndStornoDocCG",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }

        /// <summary>
        /// Prints the invoice first only when all three hold: it exists, its AcFiscStatus is "4",
        /// and the user's localization is RS. That print is saved before the fiscal JSON is stored.
        /// UpdateFiscDataJsonRS runs in every case, even when no invoice was found.
        /// </summary>
        [HttpPost, Route("LPFRUpdateInvoice")]
        public async Task<ActionResult<bool>> LPFRUpdateInvoice(LPFRUpdateInvoiceModel data)
        {
            var invoice = _theMoveManager.GetById(data.AcKey);
            if (invoice != null && invoice.AcFiscStatus == "4" && UserClaimsHelper.Localization(User) == Localization.Code.RS)
            {
                _theMoveManager.PrintInvoice(data.AcKey, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            var result = await _theMoveManager.UpdateFiscDataJsonRS(data.AcKey, data.Json);
            return result;
        }

        /// <summary>
        /// A value in AnNo selects the line item (AcKey, AnNo); otherwise the note goes on the move
        /// header. If GetById returns null, the assignment throws and the catch block turns it into
        /// a logged 404.
        /// </summary>
        [HttpPost]
        [Route("SaveNote")]
        public ActionResult<bool> SaveNote(SaveNoteModel data)
        {
            try
            {
                if(data.AnNo.HasValue)
                {
                    var moveItem = _theMoveItemManager.GetById(data.AcKey, data.AnNo.Value);
                    moveItem.AcNote = data.Note;
                }
                else
                {
                    var move = _theMoveManager.GetById(data.AcKey);
                    move.AcNote = data.Note;
                }
                
                // A single Save writes whichever note was set above.
                _unitOfWork.Save();

                return true;
            }
            catch (System.Exception e)
            {
                var log = new LogModelOut
                {
                    Action = $"Move.SaveNote",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);

                return NotFound();
            }
        }

        /// <summary>
        /// The search route segment is optional and defaults to empty. AsNoTracking makes the query
        /// read-only, so EF Core keeps no change tracking for the rows. The query is enumerated
        /// when AutoMapper maps it.
        /// </summary>
        [HttpGet]
        [Route("GetBuyerTypeLookup/{search?}")]
        public ActionResult<IEnumerable<BuyerTypeLookup>> GetBuyerTypeLookup(string search = "")
        {
            var data = _vHeBuyerTypeLookupManager.Get(search).AsNoTracking();
            if (data != null)
            {
                return Ok(_mapper.Map<IEnumerable<BuyerTypeLookup>>(data));
            }

            return NotFound();
        }
        /// <summary>
        /// Same contract as GetBuyerTypeLookup but backed by the cost-center lookup manager, and
        /// without AsNoTracking.
        /// </summary>
        [HttpGet]
        [Route("GetBuyerCostCenterTypeLookup/{search?}")]
        public ActionResult<IEnumerable<BuyerTypeLookup>> GetBuyerCostCenterTypeLookup(string search = "")
        {
            var data = _vHeBuyerCostCenterTypeLookupManager.Get(search);
            if (data != null)
            {
                return Ok(_mapper.Map<IEnumerable<BuyerTypeLookup>>(data));
            }

            return NotFound();
        }

        /// <summary>
        /// Uses the same manager query that SendToDocumentation uses to fill in a missing key
        /// range.
        /// </summary>
        [HttpPost]
        [Route("GetAcKeysForPrint")]
        public ActionResult<IEnumerable<PrintMultipleResponse>> GetAcKeysForPrint(PrintMultipleRequest data)
        {
            var dataEntiy = _theMoveManager.GetAcKeysForPrint(data);
            if (dataEntiy != null)
            {
                return _mapper.Map<List<PrintMultipleResponse>>(dataEntiy);
            }

            return NotFound();
        }
        /// <summary>
        /// Returns the printing response directly, not an ActionResult. On an exception it returns
        /// null, which ASP.NET Core's default formatters send as 204 No Content.
        /// </summary>
        [HttpPost]
        [Route("SendToDocumentation")]
        public async Task<PrintingErrorResponse> SendToDocumentation(PrintMultipleRequest data)
        {
            try
            {

                // If either bound is missing, both are replaced by the lowest and highest AcKey
                // among the documents that match the filter, in string order. For example, keys
                // "B", "A" and "C" give "A" as the start and "C" as the end. If nothing matches,
                // the keys stay as they were.
                if (string.IsNullOrEmpty(data.AcKeyFrom) || string.IsNullOrEmpty(data.AcKeyTo))
                {
                    var moveDocs = _theMoveManager.GetAcKeysForPrint(data).OrderBy(o => o.AcKey).ToList();
                    if (moveDocs != null && moveDocs.Count() > 0)
                    {
                        data.AcKeyFrom = moveDocs.First().AcKey;
                        data.AcKeyTo = moveDocs.Last().AcKey;
                    }
                   
                }
                

                // Loads the named XML template and sets one property of each named control in
                // turn. A missing text becomes an empty string, a missing selection index becomes
                // "-1", and a missing date becomes "0". Dates use the "dd. MM. yyyy" pattern:
                // zero-padded day and month, each followed by ". ", then the four-digit year. The
                // report control gets "RPT_" plus ReportType, so ReportType 7 gives "RPT_7".
                var xml = XmlHelper.GetXml("SendToDocumentationTemplate");
                xml = xml
                .ChangeXML("fVrsta", "GetReport", $"RPT_{data.ReportType}")
                .ChangeXML("fKljucOD", "Text", !string.IsNullOrEmpty(data.AcKeyFrom) ? data.AcKeyFrom : string.Empty)
                .ChangeXML("fKljucDO", "Text", !string.IsNullOrEmpty(data.AcKeyTo) ? data.AcKeyTo : string.Empty)
                .ChangeXML("fPoslDog", "Text", !string.IsNullOrEmpty(data.DocType) ? data.DocType : string.Empty)
                .ChangeXML("fIzdajatelj", "Text", !string.IsNullOrEmpty(data.Warehouse) ? data.Warehouse : string.Empty)
                .ChangeXML("fPrejemnik", "Text", !string.IsNullOrEmpty(data.Buyer) ? data.Buyer : string.Empty)
                .ChangeXML("fOseba3", "Text", !string.IsNullOrEmpty(data.Recipient) ? data.Recipient : string.Empty)
                .ChangeXML("fReferent", "Text", data.Referent.HasValue ? data.Referent.ToString() : string.Empty)
                .ChangeXML("fClerk", "Text", data.Clerk.HasValue ? data.Clerk.ToString() : string.Empty)
                .ChangeXML("fDostava", "Text", data.DeliveryType != null ? data.DeliveryType : string.Empty)
                .ChangeXML("rgSortBy", "ItemIndex", data.OrderBy != null ? data.OrderBy : "-1")
                .ChangeXML("fPoslovanje", "ItemIndex", data.DefaultPrint != null ? data.DefaultPrint : "-1")
                .ChangeXML("fDatumOD", "EditValue", data.DeliveryNoteFrom.HasValue ? data.DeliveryNoteFrom.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fDatumDO", "EditValue", data.DeliveryNoteTo.HasValue ? data.DeliveryNoteTo.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fDatumDDVOD", "EditValue", data.VATDateFrom.HasValue ? data.VATDateFrom.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fDatumDDVDO", "EditValue", data.VATDateTo.HasValue ? data.VATDateTo.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fRacunOd", "EditValue", data.BillDateFrom.HasValue ? data.BillDateFrom.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fRacunDo", "EditValue", data.BillDateTo.HasValue ? data.BillDateTo.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fDatumValOD", "EditValue", data.DueDateFrom.HasValue ? data.DueDateFrom.Value.ToString("dd. MM. yyyy") : "0")
                .ChangeXML("fDatumValDO", "EditValue", data.DueDateTo.HasValue ? data.DueDateTo.Value.ToString("dd. MM. yyyy") : "0");

                // With no status given, every status of the document type is checked. Each status
                // is written as a quoted "code - name" entry followed by ';', and the last ';' is
                // trimmed. For example, (A, Open) and (B, Closed) give "A - Open";"B - Closed"
                // with the quotes. If the document type has no statuses, the value stays empty. A
                // given status is sent as a single quoted value.
                var statusCheckedValue = string.Empty;
                if (string.IsNullOrEmpty(data.Status))
                {
                    var docTypeStatusModel = _docTypeStatusManager.Get(data.DocType);
                    foreach (var docTypeStatus in docTypeStatusModel)
                    {
                        statusCheckedValue += $"\"{docTypeStatus.AcStatus} - {docTypeStatus.AcName}\";";
                    }
                    statusCheckedValue = statusCheckedValue.TrimEnd(';');
                }
                xml = xml.ChangeXML("fPoslDogStatus", "CheckedTexts", !string.IsNullOrEmpty(data.Status) ? $"\"{data.Status}\"" : statusCheckedValue);

                // A new GUID name gives this call its own template row. The same name is sent to
                // the printing client as FormTemplateName2, which ties the request to this
                // template.
                var acName = Guid.NewGuid().ToString();
                // The stored value is the filled XML with a UTF-8 declaration in front of it. The
                // "T"/"F" flags make the template active and switch off public use, the default
                // and the dashboard and graph options.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "PrometIzpis",
                    AcName = acName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>{xml.ToString()}"
                };
                // The PDF export parameter for the user is set, and the template is created and
                // saved, all before the printing call, so both exist while the external request
                // runs.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();
             
                // DocumentKey is the start of the range, which can be empty if no documents were
                // found. The third form and report are filled only for SI localization; every
                // other localization sends empty strings for them.
                var result = await _wFApiPrintingClient.SendToDocumentation(UserClaimsHelper.WFApiData(User, _sessionCache), new SendToDocumentationRequest
                {
                    DocumentKey = data.AcKeyFrom,
                    ReportKey = "mIzpisOdStevDoStev",
                    FormClassName2 = "TPrometIzpis",
                    FormTemplateName2 = acName,
                    ReportKey2 = "btnMailJournal",
                    IsModal2 = true,
                    PrintEngine = false,
                    Fiscalize= data.Fiscalize,
                    FormClassName3 = UserClaimsHelper.Localization(User) == Localization.Code.SI ? "TPrometESlog" : string.Empty,
                    ReportKey3 = UserClaimsHelper.Localization(User) == Localization.Code.SI ? "bKreirajExport" : string.Empty,
                    DialogChecksum= data.Checksum,
                    DialogResult = data.DialogResult
                });

                // The temporary template is removed and saved only after the printing call
                // returns.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                // Document queue ids for the key range are loaded whether or not a workflow
                // follows.
                var documentsQId = _tmnDocumentManager.GetDocumentQidFromInvoice(data.AcKeyFrom, data.AcKeyTo).ToList();
                // The e-invoice workflow starts only when printing reported no error text and no
                // PrintingError, and the request names an e-invoice type. If that identifier has
                // no workflow definition, nothing is started.
                if (String.IsNullOrEmpty(result.Error) &&
                   result.PrintingError == null &&
                   !string.IsNullOrEmpty(data.SendEInvoiceType))
                {
                    var wfDefintions = _tPaWorkflowDefinitionManager.GetByIdentifier(data.SendEInvoiceType);
                    if (wfDefintions != null)
                    {
                        List<WorkflowForDocumentItems> wfDocuments = new List<WorkflowForDocumentItems>();
                        // The database name is wrapped in square brackets. Each document goes into
                        // the workflow under form "MNDocuments" with permission "3" and is marked
                        // "T".
                        var databaseName = "[" + _authorizationManager.GetDatabaseName() + "]";
                        documentsQId.ForEach(doc => wfDocuments.Add(new WorkflowForDocumentItems { anDocumentQId = doc.AnDocumentQId, acFormName = "MNDocuments", acPermission = "3", acMarked = "T", acDataBaseName = databaseName }));
                        // The workflow client's answer is cast to SendEInvoiceResponse and
                        // attached to the printing result, so the caller gets both outcomes in one
                        // response.
                        result.SendEInvoiceResponse = (SendEInvoiceResponse)await _wFApiPrintingClient.RunWorkflowForDocuments(UserClaimsHelper.WFApiData(User, _sessionCache), wfDefintions.anId, wfDocuments, databaseName);
                    }
                }
                return result;
            }
            catch (System.Exception e)
            {
                // Failures from any step are logged here, including template storage, the printing
                // call and the workflow. Because the method returns null, the caller gets no error
                // details in the body.
                var log = new LogModelOut
                {
                    Action = $"Move.SendToDocumentation",
                    Area = (int)LogAreaType.BaseDocument,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = Convert.ToInt32(LogStatusType.Failed),
                    UserName = UserClaimsHelper.Username(User)
                };

                _logger.LogError(log);
                return null;
            }
        }
    }
}
