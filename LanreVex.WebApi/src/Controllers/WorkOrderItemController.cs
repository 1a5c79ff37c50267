/*
 * Exposes work-order item operations over HTTP: ident lookups, paged listings of items,
 * operations, materials and work, issue and finish confirmations, position updates, and
 * custom-data templates. Most actions hand the request to IWorkOrderItemManager and wrap what
 * comes back in PagedResult or ActionResult, with AutoMapper either mapping results in memory or
 * projecting queries into contract types. Only AddWorkOrderItem and UpdatePosition call
 * IUnitOfWork.Save themselves. UpdatePosition also uses the set-item, resource and calendar-link
 * managers to rewrite an item and swap its calendar link. Actions that record who acted pass the
 * caller's id from UserClaimsHelper.Id(User).
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;
using System;
using System.Collections.Generic;
using System.Linq;
using WoExOperWorkResult = LanreVex.WebApi.Contracts.WoExOperWorkResult;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorization applies to every action in the class, and the route prefix takes the class
    /// name, giving api/WorkOrderItem.
    /// </summary>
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
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        /// <summary>
        /// Dependencies come from the ASP.NET Core container. The one IUnitOfWork instance held
        /// here is the target of every Save call in this controller.
        /// </summary>
        public WorkOrderItemController(IWorkOrderItemManager workOrderItemManager, ISetItemManager setItemManager, IWorkOrderItemResourceManager workOrderItemResourceManager, ILinkCalendarResourceManager linkCalendarResourceManager, IThfSetResursManager setResursManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _workOrderItemManager = workOrderItemManager;
            _setItemManager = setItemManager;
            _workOrderItemResourceManager = workOrderItemResourceManager;
            _linkCalendarResourceManager = linkCalendarResourceManager;
            _setResursManager = setResursManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("SearchIdentsByType/{type}/{searchTerm?}")]
        public IEnumerable<Select2Response> SearchSetIdentsByType(string type, string searchTerm = "")
        {
            // The type "M" selects the eight codes in the first list. Any other value, including
            // lowercase "m", selects S, H and U.
            List<string> setItemTypes = type == "M" ? new List<string>() { "B", "A", "M", "P", "K", "C", "G", "E" } : new List<string>() { "S", "H", "U" };

            // An empty or omitted searchTerm matches every ident of the chosen types. At most 50
            // rows are projected, each turned into a key plus a label such as "X1 - Widget". The
            // sequence is lazy and runs when the response is serialized.
            return _setItemManager.
                Get().
                Where(x => setItemTypes.Contains(x.TypeNavigation.AcType) && (string.IsNullOrEmpty(searchTerm) || x.AcIdent.Contains(searchTerm))).
                Take(50).
                ProjectTo<SetIdentLookup>(_mapper.ConfigurationProvider).
                Select(x => new Select2Response() { Key = x.Ident, Value = $"{x.Ident} - {x.Name}" });
        }

        [HttpPost]
        [Route("GetWorkOrderItems")]
        public PagedResult<PaWoExItem> GetWorkOrderItems(WorkOrderListRequest data)
        {
            // PrepareSort gets AnNo here, while other listings in this class pass AdTimeIns, or
            // BeginTime with descending order.
            data.PrepareSort("AnNo");
            // The manager result is mapped into an in-memory list, unlike the ProjectTo listings,
            // which stay deferred queries. Only Items is set on the PagedResult.
            return new PagedResult<PaWoExItem> { Items = _mapper.Map<List<PaWoExItem>>(_workOrderItemManager.GetWorkOrderItems(data)) };
        }

        [HttpPost]
        [Route("GetWorkOrderOperation")]
        public PagedResult<WorkOrderOperation> GetWorkOrderOperation(WorkOrderListRequest data)
        {
            // There is no PrepareSort call and no mapping here, so the manager's
            // WorkOrderOperation sequence is returned as it is.
            return new PagedResult<WorkOrderOperation> { Items = _workOrderItemManager.GetWorkOrderOperation(data) };
        }

        [HttpGet]
        [Route("GetWOMaterials/{acKey}")]
        public IEnumerable<WOExMateTemp> GetWOMaterials(string acKey)
        {
            // ToList materializes the materials before the action returns.
            return _workOrderItemManager.GetWOMaterials(acKey).ToList();
        }

        [HttpPost]
        [Route("GetWOMaterialsIssued")]
        public PagedResult<PaLinkWoExItemMoveItem> GetWOMaterialsIssued(PaWoExItem data)
        {
            var result = _workOrderItemManager.GetLinkWoExItemMoveItem(data);

            return new PagedResult<PaLinkWoExItemMoveItem> { Items = result };
        }

        [HttpPost]
        [Route("GetWorkOrderItemWork")]
        public PagedResult<PaWoExItemWork> GetWorkOrderItemWork(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            // AsEnumerable ends the database part of the query, so the Select below runs in memory
            // on each projected row.
            var qresult = _mapper.
                ProjectTo<PaWoExItemWork>(_workOrderItemManager.GetWorkOrderItemWork(data)).
                AsEnumerable<PaWoExItemWork>();
            // ParentKey must hold an integer. A non-numeric value makes int.Parse throw
            // FormatException, and this action has no catch.
            int itemWorkParrent = int.Parse(data.ParentKey);
            // The move-item ids of the parent's custom-data rows go into a HashSet, so each
            // Contains check below is a hash lookup.
            var moveQIds = _workOrderItemManager.GetWoExItemsCustomData(itemWorkParrent).Select(x => x.AnMoveItemQid).ToHashSet();

            // postavljanje solo vrednosti na nul ako ne postoji kastom data...
            var test = qresult.Select(x =>
            {
                // A row keeps MoveItemQid only when a custom-data row exists for it. For example,
                // rows with 11 and 12 and a set of {12} come out as null and 12. The lambda runs
                // lazily, once per row, when Items is enumerated.
                x.MoveItemQid = moveQIds.Contains(x.MoveItemQid) ? x.MoveItemQid : null;
                return x;
            }).AsQueryable();

            // AsQueryable only wraps the in-memory sequence, and the mutation above happens during
            // serialization.
            return new PagedResult<PaWoExItemWork> { Items = test };
        }

        [HttpPost]
        [Route("GetWOHierarchyHistory")]
        public PagedResult<WoExOperWorkResult> GetWOHierarchyHistory(WorkOrderListRequest data)
        {
            return new PagedResult<WoExOperWorkResult> { Items = _workOrderItemManager.GetWOHierarchyHistory(data) };
        }

        /// <summary>
        /// Povlaci samo materialne komponente za sve operacije iz daily plana sa statusom planizran
        /// </summary>
        [HttpPost]
        [Route("GetMaterialsForOperation")]
        public PagedResult<PaWoExItem> GetMaterialsForOperation(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            // ProjectTo leaves this as a deferred query that runs when the result is serialized.
            return new PagedResult<PaWoExItem> { Items = _mapper.ProjectTo<PaWoExItem>(_workOrderItemManager.GetMaterialsForOperation(data)) };
        }

        [HttpPost]
        [Route("GetDailyPlanItems")]
        public PagedResult<WorkOrderOperation> GetDailyPlanItems(WorkOrderListRequest data)
        {
            data.PrepareSort("AdTimeIns");
            return new PagedResult<WorkOrderOperation> { Items = _mapper.ProjectTo<WorkOrderOperation>(_workOrderItemManager.GetDailyPlanItems(data)) };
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
            // ProdType "SE" is sent down the SE confirmation path. The item's fields are copied
            // into a PaWoExRegOper with ConfirmReceive and Finished set to "0", Qty as good
            // pieces, WasteQty as waste pieces, and Issuer as the warehouse. Every other ProdType,
            // including null, goes to ConfirmIssueMat with the item unchanged.
            if (data.ProdType == "SE")
                return _workOrderItemManager.ConfimWoExItemSE(new PaWoExRegOper
                {
                    AcKey = data.AcKey,
                    AnNo = data.AnNo,
                    ConfirmReceive = "0",
                    Finished = "0",
                    Date = data.Date,
                    GoodPcs = data.Qty,
                    WastePcs = data.WasteQty,
                    Note = data.Note,
                    WareHouse = data.Issuer
                }, UserClaimsHelper.Id(User));
            else
                return _workOrderItemManager.ConfirmIssueMat(data, UserClaimsHelper.Id(User));
        }

        [HttpPost]
        [Route("ConfirmIssueMatMass")]
        public ActionResult<GenericResponse> ConfirmIssueMatMass(AcKeyRequestModel request)
        {
            // Unlike the single-item confirmations, the mass confirmations receive only the key
            // and no user id.
            return _workOrderItemManager.ConfirmIssueMatMass(request.AcKey);
        }

        [HttpPost]
        [Route("ConfirmIssueMatMassSE")]
        public ActionResult<GenericResponse> ConfirmIssueMatMassSE(AcKeyRequestModel request)
        {
            return _workOrderItemManager.ConfirmIssueMatMassSE(request.AcKey);
        }

        [HttpPost]
        [Route("ConfimWoExItemSE")]
        public ActionResult<WorkOrderItemCreateResponse> ConfimWoExItemSE(PaWoExRegOper data)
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
        public ActionResult<PaWoExItem> AddWorkOrderItem(PaWoExItem request)
        {
            try
            {
                // The manager only stages the new item. The save here makes it permanent, and any
                // failure in either step comes back as a bare 400.
                var data = _workOrderItemManager.AddWorkOrderItem(request);
                _unitOfWork.Save();

                // Mapping runs after Save, so the returned contract reflects the entity as it
                // stands after the commit.
                return _mapper.Map<PaWoExItem>(data);
            }
            catch (Exception)
            {
                // No exception details are returned in the 400 response.
                return BadRequest();
            }
        }

        [HttpPost]
        [Route("UpdatePosition")]
        public ActionResult<UpdatePositionResponse> UpdatePosition(PaWoExItem request)
        {
            try
            {
                // If no set item matches request.Ident, set_item is null and reading AcName below
                // throws. The catch then turns this into a 400. The same happens when no
                // work-order item matches AcKey and AnNo.
                var set_item = _setItemManager.Get().FirstOrDefault(x => x.AcIdent == request.Ident);

                // Include loads the existing resources, so the Contains check sees them and the
                // Add below extends the loaded collection.
                var workOrderItem = _workOrderItemManager
                        .Get()
                        .Include(x => x.THfWoexItemResources)
                        .FirstOrDefault(x => x.AcKey == request.AcKey && x.AnNo == request.AnNo);

                // Description and unit of measure come from the set item, while the ident comes
                // from the request.
                workOrderItem.AcDescr = set_item.AcName;
                workOrderItem.AcIdent = request.Ident;
                workOrderItem.AcUm = set_item.AcUm;

                // A null or empty Resurs leaves the item's resources untouched and also skips the
                // calendar-link swap below.
                if (!string.IsNullOrEmpty(request.Resurs))
                {
                    IEnumerable<string> existngResources = workOrderItem.THfWoexItemResources.Select(x => x.AcResursId);

                    // An item with several resources has only its first one overwritten, not
                    // extended; an item with none gets the resource as its first. Nothing changes
                    // when the requested resource is already among them.
                    if (!existngResources.Contains(request.Resurs))
                    {
                        var resource = workOrderItem.THfWoexItemResources.FirstOrDefault();
                        if (resource == null)
                            workOrderItem.THfWoexItemResources.Add(new THfWoexItemResource { AcResursId = request.Resurs, AnWoexItemQid = workOrderItem.AnQid, AnExecutionPerc = 100 });
                        else
                            resource.AcResursId = request.Resurs;
                    }
                }

                // Success on the update result gates everything that follows. On failure nothing
                // is saved here and the result is returned to the caller as it is.
                var result = _workOrderItemManager.Update(workOrderItem, UserClaimsHelper.Id(User));

                if (result.Success)
                {
                    // The calendar link is replaced only when a resource is given and CalendarQId
                    // is non-zero.
                    if (!string.IsNullOrEmpty(request.Resurs) && request.CalendarQId != 0)
                    {
                        var oldLinkCalendarResource = _linkCalendarResourceManager.GetByCalendarQId(request.CalendarQId);

                        // The new link is built before anything is removed. If no resource has
                        // AcKey equal to Resurs, reading AnQid throws, and the action returns 400
                        // before the old link is touched.
                        var newLinkCalendarResource = new TPaLinkCalendarResource
                        {
                            AnUserIns = UserClaimsHelper.Id(User),
                            AdTimeIns = DateTime.Now,
                            AnUserChg = UserClaimsHelper.Id(User),
                            AdTimeChg = DateTime.Now,
                            AnCalendarQid = request.CalendarQId,
                            AnResourceQid = _setResursManager.Get().FirstOrDefault(x => x.AcKey == request.Resurs).AnQid
                        };


                        // The removal is saved on its own before Create. The Save after this block
                        // then commits the new link. When no calendar change happens, that later
                        // Save is the only one.
                        _linkCalendarResourceManager.Remove(oldLinkCalendarResource);
                        _unitOfWork.Save();
                        _linkCalendarResourceManager.Create(newLinkCalendarResource);

                    }

                    _unitOfWork.Save();
                }

                return result;

            }
            catch
            {
                // Any exception from the lookups, the update or the saves becomes a 400 with no
                // details.
                return BadRequest();
            }
        }

        [HttpPost]
        [Route("SetOperationFinished")]
        public GenericResponse SetOperationFinished(PaWoExRegOper data)
        {
            // The manager's GenericResponse is returned directly instead of being wrapped in an
            // ActionResult.
            return _workOrderItemManager.SetOperationFinished(data, UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// Povlaci samo servisne operacije
        /// </summary>
        [HttpPost]
        [Route("GetServicesOperation")]
        public PagedResult<WorkOrderOperation> GetServicesOperation(WorkOrderListRequest data)
        {
            // DataFromDailyPlan chooses the source: false reads service operations directly, and
            // true reads them from the daily plan.
            return new PagedResult<WorkOrderOperation> { Items = !data.DataFromDailyPlan ? _workOrderItemManager.GetServicesOperation(data) : _workOrderItemManager.GetServiceOperationFromDailyPlan(data) };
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
            // Service work is sorted by BeginTime in descending order.
            data.PrepareSort("BeginTime", PagingExtensions.SortOrderDesc);
            return new PagedResult<PaWoExItemWork> { Items = _mapper.ProjectTo<PaWoExItemWork>(_workOrderItemManager.GetServiceWork(data)) };
        }

        [HttpPost]
        [Route("ConfirmServiceIssueMatMass")]
        public ActionResult<GenericResponse> ConfirmServiceIssueMatMass(AcKeyRequestModel request)
        {
            // Only the key is forwarded, with no user id.
            return _workOrderItemManager.ConfirmServiceIssueMatMass(request.AcKey);
        }

        [HttpGet]
        [Route("GetServiceWOPositions/{acKey}")]
        public IEnumerable<ServiceWoPosition> GetServiceWOPositions(string acKey)
        {
            // ToList materializes the positions before the action returns.
            return _workOrderItemManager.GetServiceWOPositions(acKey).ToList();
        }

        [HttpPost]
        [Route("ConfirmPositionsAllSVC")]
        public ActionResult<WorkOrderItemCreateResponse> ConfirmPositionsAllSVC(ConfirmIssueRequest request)
        {
            // The whole ConfirmIssueRequest and the caller's id are forwarded unchanged.
            return _workOrderItemManager.ConfirmPositionsAllSVC(request, UserClaimsHelper.Id(User));
        }

        [Route("Delete/{QId}")]
        [HttpDelete]
        public ActionResult<GenericResponse> Delete(int QId)
        {
            // The item is deleted by its QId, and no user id is passed.
            return _workOrderItemManager.Delete(QId);
        }

        [Route("GetWoExItemsCustomDataTemplate/{key}")]
        [HttpGet]
        public PaWoExItemsCustomDataTemplate GetWoExItemsCustomDataTemplate(string key)
        {
            // The template found by key is mapped into the contract type.
            return _mapper.Map<PaWoExItemsCustomDataTemplate>(_workOrderItemManager.GetWoExItemsCustomDataTemplate(key));
        }

        [Route("SaveWoExItemsCustomDataTemplate")]
        [HttpPost]
        public ActionResult<bool> SaveWoExItemsCustomDataTemplate(PaWoExItemsCustomDataTemplate request)
        {
            // The contract is mapped into the TWtWoExItemsCustomDataTemplate entity before saving,
            // and the manager's bool becomes the response body.
            return _workOrderItemManager.SaveWoExItemsCustomDataTemplate(_mapper.Map<TWtWoExItemsCustomDataTemplate>(request));
        }

        [Route("DeleteWoExItemsCustomDataTemplate/{QId}")]
        [HttpDelete]
        public ActionResult<GenericResponse> DeleteWoExItemsCustomDataTemplate(int QId)
        {
            // The template is removed by its QId, and the manager's GenericResponse is returned.
            return _workOrderItemManager.DeleteWoExItemsCustomDataTemplate(QId);
        }

        [Route("GetWoExItemsCustomData/{woExItemQid}/{moveItemQid?}")]
        [HttpGet]
        public IQueryable<PaWoExItemsCustomData> GetWoExItemsCustomData(int woExItemQid, int? moveItemQid = null)
        {
            // moveItemQid is null when the optional route segment is omitted. The projection stays
            // an IQueryable and runs when the response is serialized.
            return _mapper.ProjectTo<PaWoExItemsCustomData>(_workOrderItemManager.GetWoExItemsCustomData(woExItemQid, moveItemQid));

        }
    }
}
