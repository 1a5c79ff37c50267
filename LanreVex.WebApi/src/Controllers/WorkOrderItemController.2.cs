/*
 * Exposes HTTP endpoints for work order items under an authorized route. They cover list queries,
 * single-item reads, material and service issue confirmations, position edits and deletes. Most
 * actions hand the request to the work order item manager and either return its result as is or
 * map it through AutoMapper, and list endpoints fill only the Items of a PagedResult.
 * AddWorkOrderItem and UpdatePosition call the unit of work's Save themselves after their manager
 * calls. UpdatePosition is the one action that combines several managers, editing the item and its
 * resources and then replacing its calendar-resource link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class WorkOrderItemController : ControllerBase
    {
        private readonly IWorkOrderItemManager _workOrderItemManager;
        private readonly ISetItemManager _setItemManager;
        private readonly IWorkOrderItemResourceManager _workOrderItemResourceManager;
        private readonly ILinkCalendarResourceManager _linkCalendarResourceManager;
        private readonly IThfSetResursManager _setResursManager;
        /// <summary>
        /// Save on this unit of work is called here only by AddWorkOrderItem and UpdatePosition,
        /// after their manager calls.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public WorkOrderItemController(IWorkOrderItemManager workOrderItemManager, ISetItemManager setItemManager,
            IWorkOrderItemResourceManager workOrderItemResourceManager, ILinkCalendarResourceManager linkCalendarResourceManager,
            IThfSetResursManager setResursManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _workOrderItemManager = workOrderItemManager;
            _setItemManager = setItemManager;
            _workOrderItemResourceManager = workOrderItemResourceManager;
            _linkCalendarResourceManager = linkCalendarResourceManager;
            _setResursManager = setResursManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpPost]
        [Route("GetWorkOrderItems")]
        public PagedResult<PaWoExItem> GetWorkOrderItems(WorkOrderListRequest data)
        {
            // AnNo is handed to PrepareSort before the query runs; the other list endpoints that
            // call PrepareSort pass AdTimeIns, or BeginTime with a descending order.
            data.PrepareSort("AnNo");
            // Map materializes the manager's result into a list, while the endpoints using
            // ProjectTo build the mapping into the query itself.
            return new PagedResult<PaWoExItem>
            {
                Items = _mapper.Map<List<PaWoExItem>>(_workOrderItemManager.GetWorkOrderItems(data)),
            };
        }

        [HttpPost]
        [Route("GetWorkOrderOperation")]
        public PagedResult<WorkOrderOperation> GetWorkOrderOperation(WorkOrderListRequest data)
        {
            // PrepareSort is not called here, so items come back in whatever order the manager
            // returns.
            return new PagedResult<WorkOrderOperation>()
            {
                Items = _workOrderItemManager.GetWorkOrderOperation(data)
            };
        }

        [HttpGet]
        [Route("GetWOMaterials/{acKey}")]
        public IEnumerable<WOExMateTemp> GetWOMaterials(string acKey)
        {
            // ToList enumerates the manager's sequence before the response is written.
            return _workOrderItemManager.GetWOMaterials(acKey).ToList();
        }

        [HttpPost]
        [Route("GetWorkOrderItemWork")]
        public PagedResult<PaWoExItemWork> GetWorkOrderItemWork(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            return new PagedResult<PaWoExItemWork>
            {
                Items = _mapper.ProjectTo<PaWoExItemWork>(_workOrderItemManager.GetWorkOrderItemWork(data)),
            };
        }

        [HttpPost]
        [Route("GetWOHierarchyHistory")]
        public PagedResult<WoExOperWorkResult> GetWOHierarchyHistory(WorkOrderListRequest data)
        {
            return new PagedResult<WoExOperWorkResult>()
            {
                Items = _workOrderItemManager.GetWOHierarchyHistory(data)
            };
        }

        [HttpPost]
        [Route("GetMaterialsForOperation")]
        public PagedResult<PaWoExItem> GetMaterialsForOperation(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            return new PagedResult<PaWoExItem>
            {
                Items = _mapper.ProjectTo<PaWoExItem>(_workOrderItemManager.GetMaterialsForOperation(data)),
            };
        }

        [HttpPost]
        [Route("GetDailyPlanItems")]
        public PagedResult<WorkOrderOperation> GetDailyPlanItems(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            return new PagedResult<WorkOrderOperation>
            {
                Items = _mapper.ProjectTo<WorkOrderOperation>(_workOrderItemManager.GetDailyPlanItems(data)),
            };
        }

        [HttpGet]
        [Route("GetWorkOrderItem/{acKey}/{anNo}")]
        public PaWoExItem GetWorkOrderItem(string acKey, int anNo)
        {
            return _mapper.Map<PaWoExItem>(_workOrderItemManager.GetWorkOrderItem(acKey, anNo));
        }

        [HttpPost]
        [Route("ConfirmIssueMat")]
        public ActionResult<WorkOrderItemCreateResponse> ConfirmIssueMat(PaWoExItem data)
        {
            // For ProdType "SE" the item is turned into a registration request and sent to the SE
            // confirmation. Qty becomes GoodPcs, WasteQty becomes WastePcs, Issuer becomes
            // WareHouse, and ConfirmReceive and Finished are both "0". Any other ProdType goes to
            // ConfirmIssueMat with the item unchanged.
            if (data.ProdType == "SE")
            {
                var request = new Contracts.PaWoExRegOper();
                request.AcKey = data.AcKey;
                request.AnNo = data.AnNo;
                request.ConfirmReceive = "0";
                request.Finished = "0";
                request.Date = data.Date;
                request.GoodPcs = data.Qty;
                request.WastePcs = data.WasteQty;
                request.Note = data.Note;
                request.WareHouse = data.Issuer;
                // The caller's id is read from the claims of the authenticated user and passed to
                // the manager.
                return _workOrderItemManager.ConfimWoExItemSE(request, UserClaimsHelper.Id(User));
            }
            return _workOrderItemManager.ConfirmIssueMat(data, UserClaimsHelper.Id(User));
        }

        [HttpPost]
        [Route("ConfirmIssueMatMass")]
        public ActionResult<GenericResponse> ConfirmIssueMatMass(Contracts.AcKeyRequestModel request)
        {
            // Only the key is passed here; unlike the single-item confirmations, no user id
            // reaches the manager.
            return _workOrderItemManager.ConfirmIssueMatMass(request.AcKey);
        }


        [HttpPost]
        [Route("ConfirmIssueMatMassSE")]
        public ActionResult<GenericResponse> ConfirmIssueMatMassSE(Contracts.AcKeyRequestModel request)
        {
            return _workOrderItemManager.ConfirmIssueMatMassSE(request.AcKey);
        }

        [HttpPost]
        [Route("ConfimWoExItemSE")]
        public ActionResult<WorkOrderItemCreateResponse> ConfimWoExItemSE(Contracts.PaWoExRegOper data)
        {
            return _workOrderItemManager.ConfimWoExItemSE(data, UserClaimsHelper.Id(User));
        }

        [HttpGet]
        [Route("GetNewPosition/{acKey}")]
        public ActionResult<int> GetNewPosition(string acKey)
        {
            return _workOrderItemManager.GetNewPosition(acKey);
        }

        [HttpPost]
        [Route("GetItemStockOnDay")]
        public ActionResult<decimal> GetItemStockOnDay(GetItemStockOnDayRequest request)
        {
            return _workOrderItemManager.GetItemStockOnDay(request);
        }

        [HttpPost]
        [Route("AddWorkOrderItem")]
        public ActionResult<PaWoExItem> AddWorkOrderItem(Contracts.PaWoExItem request)
        {
            try
            {
                // Mapping runs after Save, so the response reflects the entity as it stands once
                // saved.
                var th = _workOrderItemManager.AddWorkOrderItem(request);
                _unitOfWork.Save();
                return _mapper.Map<PaWoExItem>(th);     
            }
            catch (Exception ex)
            {
                // Any failure from creation or saving turns into a bare 400.
                return (ActionResult<PaWoExItem>)BadRequest();
            }
        }

        [HttpPost]
        [Route("UpdatePosition")]
        public ActionResult<UpdatePositionResponse> UpdatePosition(PaWoExItem request)
        {
            try
            {
                // The item is loaded together with its resources so the resource check below sees
                // the rows already attached. If either lookup finds nothing, the assignments that
                // follow throw and the catch returns a 400.
                var setItem = _setItemManager.Get().Where(x => x.AcIdent == request.Ident).FirstOrDefault();
                var th = _workOrderItemManager.Get().Include(x => x.THfWoexItemResources).Where(x => x.AcKey == request.AcKey && x.AnNo == request.AnNo).FirstOrDefault();
                // Description and unit of measure are taken from the set item whose ident matches
                // the new one.
                th.AcDescr = setItem.AcName;
                th.AcIdent = request.Ident;
                th.AcUm = setItem.AcUm;
                // An empty Resurs leaves the resources untouched. A resource already on the
                // position is kept as is. Otherwise only the first resource row is renamed, so a
                // position with several resources changes just one of them, and a position with
                // none gets the resource as its first.
                if (!string.IsNullOrEmpty(request.Resurs))
                {
                    var resursId = th.THfWoexItemResources.Select(x => x.AcResursId);
                    if (!resursId.Contains(request.Resurs))
                    {
                        var resurs = th.THfWoexItemResources.FirstOrDefault();
                        if (resurs == null)
                            th.THfWoexItemResources.Add(new THfWoexItemResource { AcResursId = request.Resurs, AnWoexItemQid = th.AnQid, AnExecutionPerc = 100 });
                        else
                            resurs.AcResursId = request.Resurs;
                    }
                }
                // The manager's response is returned whether or not it succeeded; on failure this
                // method saves nothing.
                var response = _workOrderItemManager.Update(th, UserClaimsHelper.Id(User));
                if (response.Success)
                {
                    // The calendar link is replaced only when a resource was given and CalendarQId
                    // is non-zero. For example, Resurs "R1" with CalendarQId 0 updates the item
                    // but leaves the calendar link as it was.
                    if (!string.IsNullOrEmpty(request.Resurs) && request.CalendarQId != 0)
                    {
                        var oldLinkCR = _linkCalendarResourceManager.GetByCalendarQId(request.CalendarQId);
                        var linkCR = new TPaLinkCalendarResource()
                        {
                            AnUserIns = UserClaimsHelper.Id(User),
                            AdTimeIns = DateTime.Now,
                            AnUserChg = UserClaimsHelper.Id(User),
                            AdTimeChg = DateTime.Now,
                            AnCalendarQid = request.CalendarQId,
                            AnResourceQid = _setResursManager.Get().Where(x => x.AcKey == request.Resurs).FirstOrDefault().AnQid,
                        };
                        // The old link's removal is written in its own Save before the new link is
                        // created. The new link is then written by the Save that follows.
                        _linkCalendarResourceManager.Remove(oldLinkCR);
                        _unitOfWork.Save();
                        _linkCalendarResourceManager.Create(linkCR);
                    }
                    _unitOfWork.Save();
                }
                return response;
            }
            catch 
            {
                // The bare catch hides the exception details and returns an empty 400.
                return BadRequest();
            }
        }

        [HttpPost]
        [Route("SetOperationFinished")]
        public GenericResponse SetOperationFinished(Contracts.PaWoExRegOper data)
        {
            return _workOrderItemManager.SetOperationFinished(data, UserClaimsHelper.Id(User));
        }

        [HttpPost]
        [Route("GetServicesOperation")]
        public PagedResult<WorkOrderOperation> GetServicesOperation(WorkOrderListRequest data)
        {
            // DataFromDailyPlan chooses which manager query supplies the service operations.
            return new PagedResult<WorkOrderOperation>()
            {
                Items = data.DataFromDailyPlan ? _workOrderItemManager.GetServiceOperationFromDailyPlan(data) : _workOrderItemManager.GetServicesOperation(data)
            };
        }

        [HttpPost]
        [Route("ConfirmIssueSVC")]
        public ActionResult<WorkOrderItemCreateResponse> ConfirmIssueSVC(ConfirmIssueRequest request)
        {
            return _workOrderItemManager.ConfirmIssueSVC(request, UserClaimsHelper.Id(User));
        }

        [HttpPost]
        [Route("GetServiceWork")]
        public PagedResult<PaWoExItemWork> GetServiceWork(WorkOrderListRequest data)
        {
            // Sorting by BeginTime descending puts the latest work first.
            data.PrepareSort("BeginTime", PagingExtensions.SortOrderDesc);
            return new PagedResult<PaWoExItemWork>
            {
                Items = _mapper.ProjectTo<PaWoExItemWork>(_workOrderItemManager.GetServiceWork(data)),
            };
        }

        [HttpPost]
        [Route("ConfirmServiceIssueMatMass")]
        public ActionResult<GenericResponse> ConfirmServiceIssueMatMass(AcKeyRequestModel request)
        {
            return _workOrderItemManager.ConfirmServiceIssueMatMass(request.AcKey);
        }

        [HttpGet]
        [Route("GetServiceWOPositions/{acKey}")]
        public IEnumerable<ServiceWoPosition> GetServiceWOPositions(string acKey)
        {
            return _workOrderItemManager.GetServiceWOPositions(acKey).ToList();
        }

        [HttpPost]
        [Route("ConfirmPositionsAllSVC")]
        public ActionResult<WorkOrderItemCreateResponse> ConfirmPositionsAllSVC(ConfirmIssueRequest request)
        {
            return _workOrderItemManager.ConfirmPositionsAllSVC(request, UserClaimsHelper.Id(User));
        }

        [HttpDelete("Delete/{QId}")]
        public ActionResult<GenericResponse> Delete(int QId)
        {
            // The manager's response is returned as is, whether or not the delete succeeded.
            return _workOrderItemManager.Delete(QId);
        }
    }
}
