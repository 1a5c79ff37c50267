/*
 * Exposes authenticated HTTP endpoints for work orders: paged listing with per-status totals,
 * single-order lookup with neighbouring keys, tools, document links, notes, status changes,
 * warehouse stock and printing. Most actions pass straight through to a domain manager. Actions
 * that change data set fields on an entity, hand it to a manager's Create, Update or Remove, and
 * then call _unitOfWork.Save. Several actions catch every exception and return false or null
 * instead of an error response. Printing can create a temporary user template, call the printing
 * client with that template's name, then remove the template again.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.XmlModels.Elements;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller, because User.Id(), User.Domain() and
    /// User.Username() are read to stamp inserts and updates, to scope warehouse access and to
    /// build printing and log data.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class WorkOrderController : ControllerBase
    {
        /// <summary>
        /// The options value is read once in the constructor. Only LogPaas is used below, as an
        /// argument to the print log entries.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly IWorkOrderManager _workOrderManager;
        private readonly ITHfWoexItemToolManager _woExToolManager;
        private readonly ITHfWoexItemToolSmlManager _woExToolSmlManager;
        private readonly IThfSetResursManager _setResursManager;
        private readonly IWorkOrderItemResourceManager _woItemResourceManager;
        private readonly IWorkOrderItemManager _woItemManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ITheSubjectManager _setSubjManager;
        private readonly ITHeSetSubjWarehouseUserSecurityManager _tHeSetSubjWarehouseUserSecurityManager;
        private readonly ITHeStockManager _stockManager;
        private readonly ITHeFaManager _faManager;
        private readonly ITMnLinkMnemoWoExManager _linkMnemoWoExManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ITPaLogManager _tPaLogManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        /// <summary>
        /// Actions call Save on this after every Create, Update, Add or Remove they make through a
        /// manager, so each request ends with one save per change set.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public WorkOrderController(
            IOptions<AppSettings> appSettings,
            IWorkOrderManager workOrderManager,
            ITHfWoexItemToolManager woExToolManager,
            ITHfWoexItemToolSmlManager woExToolSmlManager,
            IThfSetResursManager setResursManager,
            IWorkOrderItemResourceManager woItemResourceManager,
            IWorkOrderItemManager woItemManager,
            ISetItemManager setItemManager,
            ITheSubjectManager setSubjManager,
            ITHeSetSubjWarehouseUserSecurityManager setSubjWarehouseUserSecurityManager,
            ITHeStockManager stockManager,
            ITHeFaManager faManager,
            ITMnLinkMnemoWoExManager linkMnemoWoExManager,
            IDocumentTypeManager documentTypeManager,
            ITPaLogManager tPaLogManager,
            IWFApiPrintingClient wFApiPrintingClient,
            ISessionCache sessionCache,
            ILogger<AuthenticationController> logger,
            ITPaSysParamManager tPaSysParamManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IUnitOfWork unitOfWork,
            IMapper mapper)
        {
            // Unwrapping IOptions here means each request's controller instance keeps the settings
            // snapshot it was built with.
            _appSettings = appSettings.Value;
            _workOrderManager = workOrderManager;
            _woExToolManager = woExToolManager;
            _woExToolSmlManager = woExToolSmlManager;
            _setResursManager = setResursManager;
            _woItemResourceManager = woItemResourceManager;
            _woItemManager = woItemManager;
            _setItemManager = setItemManager;
            _setSubjManager = setSubjManager;
            _tHeSetSubjWarehouseUserSecurityManager = setSubjWarehouseUserSecurityManager;
            _stockManager = stockManager;
            _faManager = faManager;
            _linkMnemoWoExManager = linkMnemoWoExManager;
            _documentTypeManager = documentTypeManager;
            _tPaLogManager = tPaLogManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _sessionCache = sessionCache;
            _logger = logger;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpPost]
        [Route("GetWorkOrders")]
        public PagedResult<WorkOrderCardItem> GetWorkOrders(WorkOrderListRequest data)
        {
            // The projection runs in the database query, so WorkOrderCardItem columns are mapped
            // without loading full entities.
            var query = _workOrderManager.GetWorkOrders(data).ProjectTo<WorkOrderCardItem>(_mapper.ConfigurationProvider);

            // Totals are counted before the status filter is applied, so they cover every status
            // in the base query even when the caller asks for only some statuses.
            var totals = CalculateWorkOrderTotals(query, data.ProductionType);

            query = ApplyStatusFilters(query, data);
            // Sort and Paginate read their settings from the same request object. TotalItems is
            // counted after filtering, so it matches the filtered list rather than the totals.
            query = query.Sort(data);

            return new PagedResult<WorkOrderCardItem>()
            {
                Items = query.Paginate(data),
                TotalItems = query.Count(),
                OtherDataJson = JsonConvert.SerializeObject(totals)
            };
        }

        [HttpGet]
        [Route("GetWorkOrderByAcKey/{acKey}")]
        public PaWoEx GetWorkOrderByAcKey(string acKey)
        {
            // The Include calls load the document type and receiver navigations so the mapper can
            // fill the fields that come from them.
            var workOrder = _workOrderManager.Get()
                .Include(x => x.AcDocTypeNavigation)
                .Include(x => x.AcReceiverNavigation)
                .Where(x => x.AcKey == acKey);

            // For each mapped order, the previous and next keys are found among orders of the same
            // doc type by ordinal string order. Example: with keys "A1", "A2" and "A3" and acKey
            // "A2", PrevAcKey is "A1" and NextAcKey is "A3". SingleOrDefault throws if more than
            // one order has this key.
            var wo = _mapper.Map<List<PaWoEx>>(workOrder).Select(x => new
            {
                Entity = x,
                PrevAcKey = _workOrderManager.Get().Where(p => p.AcDocType == x.DocType && string.Compare(p.AcKey, acKey) < 0).OrderByDescending(p => p.AcKey).Select(p => p.AcKey).FirstOrDefault(),
                NextAcKey = _workOrderManager.Get().Where(n => n.AcDocType == x.DocType && string.Compare(n.AcKey, acKey) > 0).OrderBy(n => n.AcKey).Select(n => n.AcKey).FirstOrDefault()
            }
            ).SingleOrDefault();

            var result = wo.Entity;

            // The neighbour keys are copied onto the mapped entity so the caller gets one object
            // holding the order and its navigation keys.
            result.PrevAcKey = wo.PrevAcKey;
            result.NextAcKey = wo.NextAcKey;

            return result;
        }

        [HttpGet]
        [Route("GetServiceToolsByAcKey/{acKey}")]
        public ActionResult<ToolsResponse> GetServiceToolsByAcKey(string acKey)
        {
            // The inner join matches a tool's AcToolId to the asset's AcType joined directly to
            // AcInventNum. For example, type "A" with inventory number "100" matches tool id
            // "A100". Tools with no matching asset row are left out of the result.
            var tools = _woExToolManager.GetServiceToolsByAcKey(acKey)
                .Join(_faManager.Get(),
                      w => w.AcToolId,
                      f => f.AcType + f.AcInventNum,
                      (w, f) => new PaWoExItemToolResponse
                      {
                          AnSubNo = w.AnSubNo,
                          AnQId = w.AnQid,
                          AnQty = w.AnQty ?? 0,
                          AnResursQId = w.AnResursQid,
                          AcNote = w.AcNote,
                          AcToolId = w.AcToolId,
                          AcIdent = w.AnResursQ.AnWoExItem.AcIdent,
                          AcDescr = w.AnResursQ.AnWoExItem.AcDescr,
                          AcName = f.AcName,
                          AbIcon = f.AbIcon,
                          Address = w.AnResursQ.AnWoExItem.AcKeyNavigation.AcReceiverNavigation.AcAddress
                      }).ToList();

            // Small tools are not joined to assets. Their picture comes from their own navigation,
            // and the item and address come through the resource line, as for the tools above.
            var toolsSml = _woExToolSmlManager.GetServiceToolsSmlByAcKey(acKey)
                .Select(x => new PaWoExItemToolSmlResponse()
                {
                    AcToolSmlName = x.AcToolSmlName,
                    AnQty = x.AnQty,
                    AnResursQid = x.AnResursQid,
                    AnSubNo = x.AnSubNo,
                    AcPicture = x.AcToolSmlNavigation.AcPicture,
                    AcIdent = x.AnResursQ.AnWoExItem.AcIdent,
                    AcDescr = x.AnResursQ.AnWoExItem.AcDescr,
                    Address = x.AnResursQ.AnWoExItem.AcKeyNavigation.AcReceiverNavigation.AcAddress
                }).ToList();

            var result = new ToolsResponse()
            {
                Tools = tools,
                ToolsSml = toolsSml
            };

            return result;
        }

        /// <summary>
        /// isSml picks which of the two tool tables is updated. anSubNo and anResursQId together
        /// form the key used to find the row.
        /// </summary>
        [HttpPost]
        [Route("UpdateToolQuantity/{anSubNo:int}/{anResursQId:int}/{isSml:bool}")]
        public ActionResult<bool> UpdateToolQuantity(int anSubNo, int anResursQId, bool isSml, [FromBody] int quantity)
        {
            // Any exception, including one from a lookup or from Save, is turned into a false
            // result, so the caller sees no error detail.
            try
            {
                if (isSml)
                {
                    var tool = _woExToolSmlManager.GetByKey(anSubNo, anResursQId);
                    tool.AnQty = quantity;
                    _woExToolSmlManager.Update(tool, User.Id());
                }
                else
                {
                    var tool = _woExToolManager.GetByKey(anSubNo, anResursQId);
                    tool.AnQty = quantity;
                    _woExToolManager.Update(tool, User.Id());
                }

                _unitOfWork.Save();

                return true;
            }
            catch
            {
                return false;
            }
        }

        [HttpPost]
        [Route("CreateReceive")]
        public ActionResult<WorkOrderReceiveDataResponse> CreateReceive(PaWoEx data)
        {
            // Only the exact value "MF" goes to CreateReceive. Every other value, including null,
            // goes to CreateReceiveSE.
            if (data.ProdType == "MF")
            {
                return _workOrderManager.CreateReceive(data, User.Id());
            }
            else
            {
                return _workOrderManager.CreateReceiveSE(data, User.Id());
            }
        }

        [HttpGet]
        [Route("GetReceiverIssuer/{docType}/{type}/{ident}")]
        public WOGetReceiverIssuerResponse GetReceiverIssuer(string docType, string type, string ident)
        {
            return _workOrderManager.GetReceiverIssuer(docType, type, ident);
        }

        [HttpGet]
        [Route("GetWoExToolsLookup")]
        public IEnumerable<WoExToolsLookup> GetWoExToolsLookup()
        {
            // Only assets that have an inventory number and a AcTypeSpec of "O" or "E" are
            // offered. Each entry is tagged Table "T", which is the value InsertWoExTool checks to
            // pick the tool table.
            var x = _faManager.Get().Where(x => !string.IsNullOrEmpty(x.AcInventNum) && (x.AcTypeSpec == "O" || x.AcTypeSpec == "E"))
                .Select(x => new WoExToolsLookup()
                {
                    AcToolId = x.AcInventNumID,
                    AcName = x.AcName,
                    Table = "T"
                }).ToList();

            return x;
        }

        [HttpPost]
        [Route("InsertWoExTool")]
        public WoExToolInsertRequest InsertWoExTool(WoExToolInsertRequest request)
        {
            // When no resource id is given, the first resource line of the work order named by
            // AcKey is used. If there is none, FirstOrDefault returns the default value of AnQid's
            // type.
            if (!request.ResursQId.HasValue)
            {
                request.ResursQId = _woItemResourceManager.Get()
                    .Where(x => x.AnWoExItem.AcKey == request.AcKey)
                    .Select(x => x.AnQid).FirstOrDefault();
            }

            if (request.Table == "T")
            {
                // Sub numbers are per resource line. The new row takes the current maximum plus
                // one. For example, existing sub numbers 1 and 3 give 4, and a resource with no
                // tools yet gives 1.
                var anSubNoQuerry = _woExToolManager.Get().Where(x => x.AnResursQid == request.ResursQId.Value);

                int anSubNo = anSubNoQuerry.Any() ? anSubNoQuerry.Max(x => x.AnSubNo) : 0;

                var toInsert = new THfWoexItemTool()
                {
                    AnSubNo = anSubNo + 1,
                    AcToolId = request.ToolId,
                    AcNote = request.Name,
                    AnQty = request.Quantity,
                    AnResursQid = request.ResursQId.Value,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = User.Id()
                };

                _woExToolManager.Create(toInsert);
            }
            else
            {
                var anSubNoQuerry = _woExToolSmlManager.Get().Where(x => x.AnResursQid == request.ResursQId.Value);

                int anSubNo = anSubNoQuerry.Any() ? anSubNoQuerry.Max(x => x.AnSubNo) : 0;

                var toInsert = new THfWoexItemToolsSml()
                {
                    AnSubNo = anSubNo + 1,
                    AcToolSml = request.ToolId,
                    AcToolSmlName = request.Name,
                    AnQty = request.Quantity,
                    AnResursQid = request.ResursQId.Value,
                    AcToolSmlUm = string.Empty,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = User.Id()
                };

                _woExToolSmlManager.Create(toInsert);
            }

            _unitOfWork.Save();

            // The request is returned with ResursQId filled in, so the caller learns which
            // resource line was used when it sent none.
            return request;
        }

        [HttpGet]
        [Route("GetWOCloseCheckings/{key}/{prodType}")]
        public IEnumerable<WOCloseCheckingsResponse> GetWOCloseCheckings(string key, string prodType)
        {
            return _workOrderManager.GetWOCloseCheckings(key, prodType);
        }

        [HttpPost]
        [Route("WOClose")]
        public bool WOClose([FromBody] string key)
        {
            return _workOrderManager.WOClose(key);
        }

        [HttpPost]
        [Route("AddDocumentConnections/{acKey}")]
        public bool AddDocumentConnections(string acKey, [FromBody] int documentQId)
        {
            // The work order's AnQid links the document, because the link row stores numeric ids
            // and not the order's string key.
            var anQid = _workOrderManager.GetWorkOrderByAcKey(acKey).AnQid;

            var inputData = new TMnLinkMnemoWoEx()
            {
                AdTimeIns = DateTime.Now,
                AnUserIns = User.Id(),
                AnDocumentQid = documentQId,
                AnWoExQid = anQid
            };

            var model = _linkMnemoWoExManager.Add(inputData);

            _unitOfWork.Save();

            // The check runs after Save, so success is judged by the link's AnQid as it stands
            // once the save has completed.
            return (model.AnQid != 0);
        }

        [HttpGet]
        [Route("GetDocumentParamsById/{acKey}")]
        public WoExDocumentParams GetDocumentParamsById(string acKey)
        {
            // AcIdentNavigation and the document type result are dereferenced directly, so both
            // must exist for this order.
            var workOrder = _workOrderManager.GetWorkOrderByAcKey(acKey);
            var documentTypeResult = _documentTypeManager.GetDocumentTypeById(workOrder.AcDocType);

            WoExDocumentParams result = new WoExDocumentParams()
            {
                AcKey = workOrder.AcKey,
                AcKeyView = workOrder.AcKeyView,
                Ident = workOrder.AcIdent + " - " + workOrder.AcIdentNavigation.AcName,
                Subject = workOrder.AcConsignee,
                DocType = documentTypeResult.AcDocTypeDms ?? "DMS0",
                ClassificationId = documentTypeResult.AnClassificationId.GetValueOrDefault()
            };

            return result;
        }

        [HttpGet]
        [Route("RemoveDocumentConnections/{documentQId:int}")]
        public bool RemoveDocumentConnections(int documentQId)
        {
            var response = _linkMnemoWoExManager.Remove(documentQId);
            // Save runs only when the manager reports that a link was removed, so a failed removal
            // writes nothing.
            if (response)
            {
                _unitOfWork.Save();
            }

            return response;
        }

        [HttpGet]
        [Route("GetNeighbourAcKeys/{acKey}")]
        public NeighbourAcKeys GetNeighbourAcKeys(string acKey)
        {
            // Same neighbour logic as GetWorkOrderByAcKey, but built as one projection over the
            // matched order without loading or mapping the order itself. An unknown key gives
            // null.
            var result = _workOrderManager.Get().Where(x => x.AcKey == acKey)
                .Select(x => new NeighbourAcKeys
                {
                    PrevAcKey = _workOrderManager.Get().Where(p => p.AcDocType == x.AcDocType && string.Compare(p.AcKey, acKey) < 0).OrderByDescending(p => p.AcKey).Select(p => p.AcKey).FirstOrDefault(),
                    NextAcKey = _workOrderManager.Get().Where(n => n.AcDocType == x.AcDocType && string.Compare(n.AcKey, acKey) > 0).OrderBy(n => n.AcKey).Select(n => n.AcKey).FirstOrDefault()
                }).SingleOrDefault();
            return result;
        }

        [HttpPost]
        [Route("OpenWO")]
        public bool OpenWO([FromBody] string key)
        {
            return _workOrderManager.OpenWO(key);
        }

        [HttpPost]
        [Route("ChangeWOStatus/{key}")]
        public bool ChangeWOStatus(string key, [FromBody] string status)
        {
            try
            {
                var workOrderData = _workOrderManager.GetWorkOrderByAcKey(key);
                // Only AcStatusMf is changed here, so this sets the status field that the
                // listing's non-"SE" totals and filters read.
                workOrderData.AcStatusMf = status;

                _workOrderManager.Update(workOrderData, User.Id());
                _unitOfWork.Save();

                return true;
            }
            catch
            {
                return false;
            }
        }

        [HttpGet]
        [Route("GetWarehouseStockItems/{ident}/{searchTerm?}")]
        public IEnumerable<WorkOrderWarehouseStockItem> GetWarehouseStockItems(string ident, string searchTerm = "")
        {
            // This left-joins the warehouses the current user may see to the stock rows for this
            // ident. A warehouse with no stock row appears with 0. For example, W1 with stock 5
            // and W2 with no row give (W1, 5) and (W2, 0). A warehouse with several stock rows for
            // the ident appears once per row.
            var results = _tHeSetSubjWarehouseUserSecurityManager.Get(User.Id())
                .Where(x => string.IsNullOrWhiteSpace(searchTerm) || x.AcSubject.ToLower().Contains(searchTerm.ToLower()))
                .OrderBy(x => x.AcSubject)
                .GroupJoin(
                   _stockManager.Get().Where(x => x.AcIdent == ident),
                   subj => subj.AcSubject,
                   stock => stock.AcWarehouse,
                   (subj, stockGroup) => new { subj, stockGroup })
                .SelectMany(x => x.stockGroup.DefaultIfEmpty(), (x, stock) => new WorkOrderWarehouseStockItem
                {
                    Id = x.subj.AnQid,
                    AnStock = stock != null ? stock.AnStock : 0,
                    Warehouse = x.subj.AcSubject
                });

            // The query is returned without ToList, so it runs when the response is serialized.
            return results;
        }

        [HttpPost]
        [Route("Print")]
        public async Task<WFApi.Contracts.PrintingErrorResponse> Print(WorkOrderPrintRequest request)
        {
            try
            {
                // Print type "317" builds an XML form template, stores it as a user template named
                // by a new GUID, and asks the printing client to render that template. The
                // template must be saved before GetPrint, because the print request refers to it
                // only by that name.
                if (request.PrintType == "317")
                {
                    WebApi.XmlModels.WorkOrderIdentTemplate localData = new()
                    {
                        ClassName = "TSifMSIzpis",
                        Name = "SifMSIzpis",
                        InputRequired = -1,
                        Left = 0,
                        Top = 0,
                        Width = 1914,
                        Height = 1059,
                        fVrsta = new ReportElement("TdlReports", "RPT_" + request.PrintType, -1, -1, -1),
                        fIdent = new TextElement("TDaLookupComboBox", request.Ident, 0, -1, -1, -1),
                        fDatum = new DateElement("TdlcxLabeledDateEdit", DateTime.Now.Date.ToString("dd. MM. yyyy"), 0, -1, 0, -1),
                        fNazivCenika = new TextElement("TdlcxLabeledTextEdit", "Cenik", 0, -1, 0, -1),
                        fCena1Naziv = new TextElement("TdlcxLabeledTextEdit", "MP Cena", 0, -1, 0, -1),
                        fCena2Naziv = new TextElement("TdlcxLabeledTextEdit", "Pog.cenik", 0, -1, 0, -1),
                        fCena3Naziv = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, 0, -1),
                        fCena4Naziv = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, 0, -1),
                        fCena1 = new ComboBoxElement("TdlcxLabeledComboBox", "0", 0, -1, 0, -1),
                        fCena2 = new ComboBoxElement("TdlcxLabeledComboBox", "6", 0, -1, 0, -1),
                        fCena3 = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, 0, -1),
                        fCena4 = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, 0, -1),
                        fSkladisce = new TextElement("TDaLookupComboBox", "", 0, -1, 0, -1),
                        fTipSubj = new TextElement("TDaCBLookupComboBox", "", 0, -1, 0, -1),
                        fActionDate = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, -1, -1),
                        fKolicAll = new NumberElement("TdlcxLabeledNumberEdit", "1", 0, -1, -1, -1),
                        fKosLevel = new NumberElement("TdlcxLabeledNumberEdit", "0", 0, -1, 0, -1),
                        fKosKolic = new NumberElement("TdlcxLabeledNumberEdit", "-1", 0, -1, 0, -1),
                        bAktivna = new RadioGroupElement("TdlcxRadioGroup", 1, -1, 0, -1, -1, -1),
                        fVrstaMS = new MultiselectElement(
                        "TdlSetOfItem",
                        new List<string>()
                        {
                            "100", "200", "201", "202", "203", "204", "210", "211",
                            "300", "305",
                            "400",
                            "500", "510",
                            "600",
                            "700", "701", "702", "705",
                            "800", "850"
                        }, -1, -1, -1),
                        fValuta = new TextElement("TDaLookupComboBox", "", 0, -1, 0, -1)
                    };

                    // The serialized XML becomes the template's AcValue.
                    var url = XmlHelper.SerializeToXml(localData);
                    // One GUID is both the template name and the log correlation id, so the
                    // request and response log entries can be matched to this print.
                    var guid = Guid.NewGuid().ToString();

                    var createTemplateModel = new TPaUserTemplate()
                    {
                        AcFormName = "SifMSIzpis",
                        AcName = guid,
                        AnUserId = User.Id(),
                        AcActive = "T",
                        AcPublicUse = "F",
                        AcDlDefault = "F",
                        AcDashBoard = "F",
                        AcGraph = "F",
                        AcValue = url,
                    };

                    // The PDF export parameter for the current user is set before the template is
                    // created and the print is requested.
                    _tPaSysParamManager.SetPdfExportEmbeddedFonts(User.Id());

                    _tPaUserTemplateManager.Create(createTemplateModel);
                    _unitOfWork.Save();

                    _tPaLogManager.InsertLog(guid, "Request sent (Printing TSifMSIzpis " + request.PrintType + ")", "SeltatixRQ", "", User.Id(), _appSettings.LogPaas);

                    var result = await _wFApiPrintingClient.GetPrint(
                        UserClaimsHelper.WFApiData(User, _sessionCache),
                        new WFApi.Contracts.PrintingRequest()
                        {
                            FormClassName = "TSifMSIzpis",
                            ReportKey = request.PrintType,
                            ExportExt = ".pdf",
                            FormTemplateName = guid,
                            logGUID = guid
                        });

                    _tPaLogManager.InsertLog(guid, "Response received (Printing TSifMSIzpis " + request.PrintType + ")", "SeltatixRS", "", User.Id(), _appSettings.LogPaas);

                    // The template is removed and saved once the printing client has returned, so
                    // it lives only for this print call.
                    _tPaUserTemplateManager.Remove(createTemplateModel);
                    _unitOfWork.Save();

                    return result;
                }

                // The signed service report path sends the work order's view key and the signature
                // bytes. It needs no temporary template.
                if (request.FormName == "THFServiceWOPostReport")
                {
                    var result = await _wFApiPrintingClient.GetPrint(
                        UserClaimsHelper.WFApiData(User, _sessionCache),
                        new WFApi.Contracts.PrintingSignatureRequest()
                        {
                            DocumentKey = request.AcKeyView,
                            IsModal2 = false,
                            FormClassName2 = "THFServiceWOPost",
                            ReportKey = "miProcessWO",
                            ReportKey2 = "bServiceReport",
                            ExportExt = ".pdf",
                            Signature = request.SignatureByte
                        });

                    return result;
                }

                // Requests that match neither print type get null, the same result as a failure.
                return null;
            }
            catch (Exception ex)
            {
                // Failures are logged with the serialized request and the user's domain and name,
                // then null is returned, so callers cannot tell a failure from an unmatched
                // request.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Print",
                    Area = 1,
                    Domain = User.Domain(),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(request),
                    Status = 0,
                    UserName = User.Username()
                });

                return null;
            }
        }

        [HttpGet]
        [Route("GetDefaultWarehouse/{docType}")]
        public DefaultWarehouseResponse GetDefaultWarehouse(string docType)
        {
            return _workOrderManager.GetDefaultWarehouse(docType);
        }

        [HttpPost]
        [Route("UpdateWorkOrderNote/{key}")]
        public bool UpdateWorkOrderNote(string key, [FromBody] string note)
        {
            try
            {
                var workOrderData = _workOrderManager.GetWorkOrderByAcKey(key);
                // The note is stored exactly as sent. GetWorkOrderNote strips RTF formatting only
                // when it reads a note back.
                workOrderData.AcNote = note;

                _workOrderManager.Update(workOrderData, User.Id());
                _unitOfWork.Save();

                return true;
            }
            catch
            {
                return false;
            }
        }

        [HttpGet]
        [Route("GetSetHoldUps")]
        public IEnumerable<HoldUpResponse> GetSetHoldUps()
        {
            var results = _workOrderManager.GetSetHoldUps().ProjectTo<HoldUpResponse>(_mapper.ConfigurationProvider);

            return results;
        }

        [HttpGet]
        [Route("GetSetScraps")]
        public IEnumerable<ScrapsResponse> GetSetScraps()
        {
            var results = _workOrderManager.GetSetScraps().ProjectTo<ScrapsResponse>(_mapper.ConfigurationProvider);

            return results;
        }

        /// <summary>
        /// Each status count is a separate query against the base list. "SE" orders are counted by
        /// Status, all others by StatusMF. Totals that the chosen branch does not set keep their
        /// default value. For example, for "SE" a row with Status "L" adds one to Released and
        /// nothing to Planned.
        /// </summary>
        private WorkOrderStatusTotals CalculateWorkOrderTotals(IQueryable<WorkOrderCardItem> workOrders, string productionType)
        {
            var totals = new WorkOrderStatusTotals()
            {
                All = workOrders.Count()
            };

            if (productionType == "SE")
            {
                totals.Opened = workOrders.Count(x => x.Status == "N");
                totals.Released = workOrders.Count(x => x.Status == "L");
                totals.InProgress = workOrders.Count(x => x.Status == "D");
                totals.Finished = workOrders.Count(x => x.Status == "I");
            }
            else
            {
                totals.Planned = workOrders.Count(x => x.StatusMF == "P");
                totals.Opened = workOrders.Count(x => x.StatusMF == "O");
                totals.Reserved = workOrders.Count(x => x.StatusMF == "I");
                totals.Released = workOrders.Count(x => x.StatusMF == "R");
                totals.InProgress = workOrders.Count(x => x.StatusMF == "D");
                totals.PartialyFinished = workOrders.Count(x => x.StatusMF == "E");
                totals.Finished = workOrders.Count(x => x.StatusMF == "Z");
            }

            return totals;
        }

        private IQueryable<WorkOrderCardItem> ApplyStatusFilters(IQueryable<WorkOrderCardItem> query, WorkOrderListRequest data)
        {
            // An empty status list means no status filtering.
            if (!data.Statuses.Any())
            {
                return query;
            }

            // The same production type rule as the totals decides which status field is compared,
            // so filters and counts use the same codes.
            if (data.ProductionType == "SE")
            {
                return query.Where(x => data.Statuses.Contains(x.Status));
            }
            else
            {
                return query.Where(x => data.Statuses.Contains(x.StatusMF));
            }
        }

        [HttpGet]
        [Route("GetWorkOrderNote/{key}")]
        public string GetWorkOrderNote(string key)
        {
            // The null-conditional access means an unknown key gives an empty string, not an
            // exception.
            var noteValue = _workOrderManager.GetWorkOrderByAcKey(key)?.AcNote;

            if (string.IsNullOrWhiteSpace(noteValue))
            {
                return string.Empty;
            }

            // Notes that start with an RTF header are converted to HTML with RtfPipe, then every
            // tag is removed with a non-greedy pattern. For example, "<p>Hi</p>" becomes "Hi".
            // Other notes are returned unchanged.
            if (noteValue.StartsWith("{\\rtf1"))
            {
                var result = RtfPipe.Rtf.ToHtml(noteValue);
                return System.Text.RegularExpressions.Regex.Replace(result, "<.*?>", string.Empty);
            }

            return noteValue;
        }

        [HttpPost]
        [Route("AddOnDailyPlan/{WoKey}/{DPKey}/{WoExItemResQid}/{addOnLastInWork}")]
        public ActionResult<bool> AddOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork)
        {
            try
            {
                // Any exception from the manager becomes false, so callers cannot tell an error
                // from a false result.
                var result = _workOrderManager.AddOnDailyPlan(WoKey, DPKey, WoExItemResQid, addOnLastInWork);
                return result;
            }
            catch
            {
                return false;
            }
        }

        [HttpGet]
        [Route("GetReportPermissions/{reportKey}")]
        public ReportPermissionsResponse GetReportPermissions(string reportKey)
        {
            return _workOrderManager.GetReportPermissions(reportKey);
        }
    }
}
