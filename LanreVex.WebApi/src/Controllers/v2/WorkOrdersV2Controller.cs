/*
 * Serves the v2 work-order HTTP API under api/v2/work-orders, mostly by passing requests to
 * IWorkOrdersV2Manager and shaping what it returns. Many actions wrap the call in try/catch, log
 * through LogError or an inline LogModelOut, and answer with a fallback result instead of
 * throwing. The list action counts work orders per status before it applies the status filter,
 * then sorts and paginates. The product-image action keeps a disk cache of JPEG thumbnails and
 * builds each one from stored picture bytes on its first request. Note updates go through
 * IWorkOrderManager and are persisted only by the unit-of-work save.
 */
using AutoMapper;
using MailKit;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// The custom authorization attribute covers every action here, and the error logs read the
    /// caller's domain and user name from User.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/work-orders")]
    public class WorkOrdersV2Controller : Controller
    {
        private readonly IWorkOrdersV2Manager _workOrdersManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IWorkOrderManager _workOrderManager;
        /// <summary>
        /// The logger category is AuthenticationController, so entries written from this controller
        /// are reported under that category.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IWebHostEnvironment _env;
        /// <summary>
        /// Holds the options value read once at construction; GetProductImage reads ReportingPath
        /// from it.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public WorkOrdersV2Controller(
            IWorkOrdersV2Manager workOrdersManager,
            IDocumentTypeManager documentTypeManager,
            ILogger<AuthenticationController> logger,
            IOptions<AppSettings> appSettings,
            IWebHostEnvironment env,
            IMapper mapper,
            IWorkOrderManager workOrderManager,
            IUnitOfWork unitOfWork)
        {
            _workOrdersManager = workOrdersManager;
            _documentTypeManager = documentTypeManager;
            _logger = logger;
            _appSettings = appSettings.Value;
            _env = env;
            _mapper = mapper;
            _workOrderManager = workOrderManager;
            _unitOfWork = unitOfWork;
        }

        [HttpGet("get/{acKey}")]
        public ActionResult<WorkOrderDto> GetWorkOrder(string acKey)
        {
            try
            {
                // If Get returns null, reading Note throws and the catch answers 500. Notes are
                // stored as RTF and returned here as plain text.
                var workOrder = _workOrdersManager.Get(acKey);
                workOrder.Note = RtfHelper.RtfToText(workOrder.Note);
                return Ok(workOrder);
            }
            catch (Exception ex)
            {
                LogError("WorkOrdersV2.GetWorkOrder", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        [Route("list")]
        public ActionResult<PagedResult<WorkOrderListDto>> GetWorkOrders(WorkOrderListRequest data)
        {
            var query = _workOrdersManager.GetWorkOrders(data);
            // Totals are taken before the Statuses filter, so they count every status matched by
            // the manager query; moving this below the filter would make them count only the
            // selected statuses.
            var otherData = CalculateWorkOrderTotals(query, data.ProductionType);

            // An empty Statuses list means no status filter.
            if (data.Statuses.Any())
            {
                query = query.Where(x => data.Statuses.Contains(x.Status));
            }

            query = query.Sort(data);
            // Only one page is materialized, so the RTF-to-HTML conversion below runs just for the
            // returned items.
            var items = query.Paginate(data).ToList();
            foreach (var item in items)
            {
                item.Note = RtfHelper.RtfToHtml(item.Note);
            }

            var result = new PagedResult<WorkOrderListDto>()
            {
                Items = items,
                TotalItems = query.Count(),
                OtherDataJson = JsonConvert.SerializeObject(otherData),
            };

            return result;
        }

        private object CalculateWorkOrderTotals(IQueryable<WorkOrderListDto> workOrders, string productionType)
        {
            // Only the exact string "SE" selects the SE map; any other value, including null,
            // falls back to the MF map.
            if(productionType == "SE")
            {
                return CalculateTotals(workOrders, x => x.Status, WorkOrdersStatus<WorkOrderStatusSE>.StatusMap);
            }
            else
            {
                return CalculateTotals(workOrders, x => x.Status, WorkOrdersStatus<WorkOrderStatusMF>.StatusMap);
            }
        }

        private object CalculateTotals<TStatus>(IQueryable<WorkOrderListDto> workOrders, Func<WorkOrderListDto, string> statusSelector,
            Dictionary<TStatus, string> statusMap) where TStatus : struct, Enum
        {
            // Because the selector is a Func rather than an expression, this binds to
            // Enumerable.GroupBy, so the rows are read and grouped in memory.
            var statusCounts = workOrders
                .GroupBy(statusSelector)
                .Select(g => new { Status = g.Key, Count = g.Count() })
                .ToDictionary(g => g.Status, g => g.Count);

            var workOrdersStatus = new WorkOrdersStatus<TStatus>();
            // Each status value in the map is looked up in the counts, and a missing one is set to
            // 0. Statuses returned by the query but absent from the map are dropped. For example,
            // counts {A:3} and map values A and B give SetCount(A,3) and SetCount(B,0).
            foreach(var status in statusMap)
            {
                workOrdersStatus.SetCount(status.Value, statusCounts.TryGetValue(status.Value, out int count) ? count : 0);
            }
            return workOrdersStatus.Totals;
        }

        [HttpGet("get-doc-types/{prodType}/{search?}")]
        public ActionResult<object> GetWorkOrdersDocTypes(string prodType, string search)
        {
            // Keeps the document types whose production WO type maps from prodType and whose
            // AcWotype is not "2". The "2" types are served by GetServiceOrdersDocTypes. An empty
            // search matches everything; otherwise the text is matched as a substring of DocType
            // or Name.
            return _documentTypeManager.GetWorkOrdersDocumentTypes()
                .Where(x => ProductionType.ToProdWOTypes(prodType).Contains(x.AcProdWotype) && x.AcWotype != "2")
                .Select(x => new 
                { 
                    DocType = x.AcDocType,
                    DocTypeView = x.AcDocTypeView,
                    Name = x.AcName,
                    ShortName = x.AcShortDocName
                })
                .Where(x => string.IsNullOrEmpty(search) || (x.DocType.Contains(search) || x.Name.Contains(search)))
                .OrderBy(x => x.DocType)
                .ToArray();
        }

        [HttpGet("get-service-orders-doc-types/{prodType}/{search?}")]
        public ActionResult<object> GetServiceOrdersDocTypes(string prodType, string search)
        {
            // Mirror of GetWorkOrdersDocTypes that keeps only AcWotype "2".
            return _documentTypeManager.GetWorkOrdersDocumentTypes()
                .Where(x => ProductionType.ToProdWOTypes(prodType).Contains(x.AcProdWotype) && x.AcWotype == "2")
                .Select(x => new
                {
                    DocType = x.AcDocType,
                    DocTypeView = x.AcDocTypeView,
                    Name = x.AcName,
                    ShortName = x.AcShortDocName
                })
                .Where(x => string.IsNullOrEmpty(search) || (x.DocType.Contains(search) || x.Name.Contains(search)))
                .OrderBy(x => x.DocType)
                .ToArray();
        }

        [HttpGet("get-product-image/{id}")]
        public async Task<IActionResult> GetProductImage(string id)
        {
            try
            {
                // Thumbnails live under ReportingPath when it is set, and otherwise under the
                // content root.
                var reportingPath = string.IsNullOrEmpty(_appSettings.ReportingPath) ? _env.ContentRootPath : _appSettings.ReportingPath;
                var filePath = Path.Combine(reportingPath, "Products/thumb_images");
                // Makes sure the cache folder exists before any thumbnail is written into it. The
                // call does nothing if the folder is already there.
                Directory.CreateDirectory(filePath);
                var thumbDirectory = Path.GetFullPath(filePath);
                // The trailing separator makes the prefix check below exact, so a resolved path
                // inside a sibling folder such as thumb_images2 does not pass it.
                if (!thumbDirectory.EndsWith(Path.DirectorySeparatorChar))
                {
                    thumbDirectory += Path.DirectorySeparatorChar;
                }
                filePath = Path.GetFullPath(Path.Combine(thumbDirectory, $"{id}.jpg"));
                // An id containing path segments such as "../x" resolves outside the thumbnail
                // folder and gets 204.
                if (!filePath.StartsWith(thumbDirectory, StringComparison.Ordinal))
                {
                    return NoContent();
                }

                // Cache hit: the stored thumbnail is returned without touching the database.
                if (System.IO.File.Exists(filePath))
                {
                    var data = await System.IO.File.ReadAllBytesAsync(filePath);
                    return File(data, "image/jpeg");
                }
                else
                {
                    var image = _workOrdersManager.GetProductImageById(id);
                    // A missing product or empty picture gets 204 and writes no cache file.
                    if (image?.AcPicture == null || image?.AcPicture.Length == 0)
                    {
                        return NoContent();
                    }
                    else
                    {
                        using (var img = SixLabors.ImageSharp.Image.Load(image.AcPicture))
                        {
                            // Max mode fits the image inside 250x250 and keeps its aspect ratio;
                            // for example, 1000x500 becomes 250x125.
                            img.Mutate(x => x.Resize(new SixLabors.ImageSharp.Processing.ResizeOptions()
                            {
                                Size = new SixLabors.ImageSharp.Size(250, 250),
                                Mode = SixLabors.ImageSharp.Processing.ResizeMode.Max
                            }));
                            // FileMode.Create overwrites any existing file, and the written
                            // thumbnail is what later requests find through the branch above.
                            await using (var fs = new FileStream(filePath, FileMode.Create))
                            {
                                await img.SaveAsJpegAsync(fs,
                                              new SixLabors.ImageSharp.Formats.Jpeg.JpegEncoder { Quality = 70 });
                            }
                        }

                        // Reading back the saved file means this response carries the same bytes
                        // that later cache hits will serve.
                        var data = await System.IO.File.ReadAllBytesAsync(filePath);
                        return File(data, "image/jpeg");
                    }
                  
                }
               
            }
            catch (Exception ex)
            {
                // Failures are logged with the id as the request and answered with 204, the same
                // status as a missing image.
                _logger.LogError(new LogModelOut
                {
                    Action = "WorkOrdersV2.get-product-image",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = id,
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User),
                });

                return NoContent();
            }
        }

        [HttpGet("neighbour")]
        public string GetNeighbour(string acKey, bool isPrevious )
        {
            try
            {
                // The current work order is loaded only to get its DocType, so neighbours are
                // looked up within the same document type.
                var workOrder = _workOrdersManager.Get(acKey);

                return _workOrdersManager.GetNeighbour(acKey, workOrder.DocType, isPrevious);
            }
            catch (Exception ex)
            {
                LogError("WorkOrdersV2.GetNeighbour", ex.Message);
                // On any failure the caller gets its own key back, so it stays on the current
                // record.
                return acKey;
            }
        }

        [HttpGet]
        [Route("delivery-priotity")]
        public ActionResult<List<LookupItemResponse>> GetDeliveryPriority()
        {
            return _workOrdersManager.GetDeliveryPriority().ToList();
        }

        [HttpGet]
        [Route("get-work-order-documents")]
        public List<WoExDocument> GetWorkOrderDocuments(int woExQid)
        {
            try
            {
                return _workOrdersManager.GetLinkMnemoWoEx(woExQid).ToList();
            }
            catch (Exception ex)
            {
                LogError("WorkOrdersV2.GetWorkOrderDocuments", ex.Message);
                // Errors yield an empty list with status 200, which looks the same as having no
                // linked documents.
                return Enumerable.Empty<WoExDocument>().ToList();
            }
        }

        [HttpGet]
        [Route("delete-work-order-document-connection")]
        public ActionResult DeleteWorkOrderDocumentConnection(int woExQid, int docQid)
        {
            try
            {
                // Removes the link between the work-order item and the document. Failures are
                // logged with both ids and answered with 400.
                _workOrdersManager.DeleteLinkMnemoWoEx(woExQid, docQid);
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "DocumentConnectionV2.DeleteWorkOrderDocumentConnection",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = $"{woExQid}, {docQid}",
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User),
                });
                return BadRequest();
            }
        }

        [HttpGet("get-wo-receiving/{WoKey}")]
        public ActionResult<WoExReceiving> GetWOReceiving(string WoKey)
        {
            try
            {
                var wo = _workOrdersManager.GetReceiving(WoKey);
                return Ok(wo);
            }
            catch (Exception ex)
            {
                LogError("WorkOrderItemsV2.GetWOReceiving", ex.Message);
                // On failure the client gets an empty WoExReceiving with status 200, not an error
                // status.
                return new WoExReceiving();
            }
        }

        [HttpPost]
        [Route("wo-confirm-receiving")]
        public ActionResult<List<SpExecResult>> ConfirmWOReceiving(WoExReceivingConfirm data)
        {
            try
            {
                var woOut = _workOrdersManager.ConfirmReceiving(data);
                return Ok(woOut.ToList());
            }
            catch (Exception ex)
            {
                LogError("WorkOrderItemsV2.ConfirmWOReceiving", ex.Message);
                // On failure this answers 500, so the client does not treat it as confirmed.
                return StatusCode(500);
            }
        }

        [HttpGet("get-wo-side-products/{key}/{type}")]
        public ActionResult<List<LhfWoExtSideProductTemp>> GetWOSideProducts(string key, string type = "")
        {
            try
            {
                // The type comes from a route segment, and the manager receives it unchanged.
                var wo = _workOrdersManager.GetWOSideProducts(key, type);
                return Ok(wo);
            }
            catch (Exception ex)
            {
                LogError("WorkOrdersV2.GetWOSideProducts", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPut]
        [Route("update-note/{key}")]
        public bool UpdateWorkOrderNote(string key, WorkOrderNoteUpdateV2 dto)
        {
            try
            {
                var workOrder = _workOrderManager.GetWorkOrderByAcKey(key);

                // The note arrives as HTML and is stored as RTF, the reverse of the conversions
                // done when work orders are read.
                workOrder.AcNote = RtfHelper.HtmlToRtf(dto.Note);
                _workOrderManager.Update(workOrder, UserClaimsHelper.Id(User));
                // The update is written to the database only by this save. If it is skipped, the
                // change is lost.
                _unitOfWork.Save();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [HttpGet]
        [Route("get-service-workers-act/{key}")]
        public async Task<List<string>> GetServiceWorkers(string key)
        {
            // ToListAsync is the EF Core async operator, so GetWoExItemWork must return an
            // EF-backed query. Distinct collapses repeated worker names from several work items.
            var lista = await _workOrdersManager.GetWoExItemWork(key)
                .Select(x => x.AcWorker)
                .Distinct()
                .ToListAsync();

            return lista;
        }

        [HttpPost]
        [Route("service-order-create")]
        public ActionResult ServiceOrderCreate(ServiceOrderCreateRequest data)
        {
            try
            {
                _workOrdersManager.ServiceOrderCreate(data);
                return Ok();
            }
            catch (Exception ex)
            {
                // Failures log the service and service item id as the request and answer with 400.
                _logger.LogError(new LogModelOut
                {
                    Action = "WorkOrderItemsV2.ServiceOrderCreate",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = $"{data.Service}, {data.ServItemQId}",
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User),
                });
                return BadRequest();
            }
        }

        [HttpGet("get-wo-linked-documents/{key}/{type?}")]
        public ActionResult<IEnumerable<WoExLinkedDocuments>> GetWorkOrderLinkedDocuments(string key, int? type)
        {
            try
            {
                // When the route omits type, null is passed on to the manager.
                var items = _workOrdersManager.GetWoExLinkedDocuments(key, type);

                return Ok(items);
            }
            catch (Exception ex)
            {
                LogError("WorkOrdersV2.GetWorkOrderLinkedDocuments", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Shared error logger; messages longer than 1000 characters are cut to their first 1000,
        /// so a 1500-character message keeps only its first 1000 characters. Unlike the inline log
        /// blocks, it fills no Request field.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
