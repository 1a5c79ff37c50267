/*
 * ASP.NET Core API controller for work-order items (materials, operations, daily-plan links,
 * confirmations, temp data and lookups) under api/v2/work-order-items. Nearly every action hands
 * its input straight to IWorkOrderItemsV2Manager; the set-item lookup instead queries
 * ISetItemManager and projects through AutoMapper. Failure handling varies by action: some reads
 * log and return an empty list with status 200, others log and return 404 or 500, a few return
 * false, and the rest have no try/catch, so exceptions reach the ASP.NET Core pipeline. Logging
 * goes through the private LogError, which reads the caller's claims from User.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using DocumentFormat.OpenXml.Drawing.Diagrams;


namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/work-order-items")]
    public class WorkOrderItemsV2Controller : Controller
    {
        private readonly IWorkOrderItemsV2Manager _workOrderItemsManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IMapper _mapper;
        private readonly IThfSetResursManager _resourcesManager;
        /// <summary>
        /// Dependencies arrive through constructor injection and are kept in readonly fields for
        /// the controller's lifetime.
        /// </summary>
        public WorkOrderItemsV2Controller(IWorkOrderItemsV2Manager workOrderItemsManager, ISetItemManager setItemManager, IMapper mapper, ILogger<AuthenticationController> logger, IThfSetResursManager resourcesManager)
        {
            _workOrderItemsManager = workOrderItemsManager;
            _setItemManager = setItemManager;
            _logger = logger;
            _mapper = mapper;
            _resourcesManager = resourcesManager;
        }

        /// <summary>
        /// Any exception is logged and answered with an empty list and status 200, so a caller
        /// cannot tell a failure from a work order with no materials.
        /// </summary>
        [HttpGet("get-wo-materials/{WoKey}")]
        public ActionResult<List<LhfWoExMateTemp>> GetWOMaterials(string WoKey)
        {
            try
            {
                // ToList runs inside the try, so a deferred query executes here and its exceptions
                // reach the catch instead of escaping during serialization.
                var data = _workOrderItemsManager.GetWOMaterials(WoKey);
                return Ok(data.ToList());
            }
           
            
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetWOMaterials", e.Message);
                // The plain list converts implicitly to ActionResult, which produces a 200
                // response rather than an error status.
                return new List<LhfWoExMateTemp>();
            }
        }


        /// <summary>
        /// Same pattern as GetWOMaterials: on failure the error is logged and an empty list comes
        /// back with status 200.
        /// </summary>
        [HttpGet("get-wo-operations/{WoKey}")]
        public ActionResult<List<LhfWoExOperTemp>> GetWOOperations(string WoKey)
        {
            try
            {
                var data = _workOrderItemsManager.GetWOOperations(WoKey);
                return Ok(data.ToList());
            }

            


            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetWOOperations", e.Message);
                return new List<LhfWoExOperTemp>();
            }
        }


        /// <summary>
        /// POST is used for a read because the WorkOrderListRequest filter travels in the request
        /// body.
        /// </summary>
        [HttpPost("get-wo-active-operations")]
        public ActionResult<IEnumerable<PaWoExRegOper>> GetWoExRegOperItems(WorkOrderListRequest data)
        {
            try
            {
                var u = _workOrderItemsManager.GetWoExRegOperActive(data);
                return Ok(u.ToList());
            }
          
            
            
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetWoExRegOperItems", e.Message);
                return new List<PaWoExRegOper>();
            }
        }


        /// <summary>
        /// There is no try/catch, so manager exceptions propagate; the manager's GenericResponse
        /// goes back as a 200 body.
        /// </summary>
        [HttpDelete("delete-wo-item/{QId}/{ResQId}")]
        public ActionResult<GenericResponse> Delete(int QId, int ResQId = 0)
        {
            return _workOrderItemsManager.Delete(QId, ResQId); ;
        }


        /// <summary>
        /// The search segment is optional, so search can be null when the URL ends after the lookup
        /// path; it is passed on unchanged.
        /// </summary>
        [HttpGet("get-daily-plan-lookup/{search?}")]
        public IEnumerable<LookupItemResponse> GetDailyPlanLookup(string search)
        {
            return _workOrderItemsManager.GetDailyPlanItems(search);
        }


        /// <summary>
        /// Any exception is turned into false without logging, so false covers both a manager
        /// refusal and a failure.
        /// </summary>
        [HttpPost("add-operation-on-dp/{WoKey}/{WoExItemResQid}/{addOnLastInWork}/{DPKey}")]
        public ActionResult<bool> AddOnDailyPlan(string WoKey, int WoExItemResQid, bool addOnLastInWork, string DPKey="")
        {
            try
            {

                var res = _workOrderItemsManager.AddOperationOnDailyPlan(WoKey, DPKey, WoExItemResQid, addOnLastInWork);
                // The bool converts implicitly to ActionResult<bool> and is sent with status 200.
                return res;   
            }
            catch(Exception e)
            {
                return false;
            }
          
        }
        
        
        /// <summary>
        /// No try/catch here, so errors from FinishAllMaterials surface through the pipeline.
        /// </summary>
        [HttpPost("finish-all-materials/{WoKey}")]
        public ActionResult<GenericResponse> ConfirmIssueMatMass(string WoKey)
        {
           return _workOrderItemsManager.FinishAllMaterials(WoKey); ;
        }


        /// <summary>
        /// Every exception, not only a missing work order, is logged and reported as 404 with no
        /// body.
        /// </summary>
        [HttpGet("get-new-anno/{WoKey}")]
        public ActionResult<int> GetNewAnNo(string WoKey)
        {
            try
            {
                return  Ok(_workOrderItemsManager.GetNewAnNo(WoKey));
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetNewAnNo", e.Message);
                return NotFound();
            }
        }


        /// <summary>
        /// As with GetNewAnNo, any failure becomes 404 after logging.
        /// </summary>
        [HttpGet("get-work-order-item-defaults/{Ident}")]
        public ActionResult<WorkOrderItemsDefaults> GetIdentDefaults(string Ident)
        {
            try
            {
                return Ok(_workOrderItemsManager.GetIdentDefaults(Ident));
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetIdentDefaults", e.Message);
                return NotFound();
            }
        }


        /// <summary>
        /// Invalid input yields 400 with the validation errors. Exceptions are logged and return
        /// 500 with a generic text, so details stay only in the log.
        /// </summary>
        [HttpPost("add-work-order-material")]
        public ActionResult<WorkOrderItemsDefaults> AddWorkOrderMaterial(WorkOrderItemsCreate request)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                return Ok(_workOrderItemsManager.AddWorkOrderMaterial(request));
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.AddWorkOrderMaterial", e.Message);
                return StatusCode(500, "Internal server error");
            }

           

        }


        /// <summary>
        /// Same validation and error handling as AddWorkOrderMaterial, but the request is forwarded
        /// to AddWorkOrderOperation.
        /// </summary>
        [HttpPost("add-work-order-operation")]
        public ActionResult<WorkOrderItemsDefaults> AddWorkOrderOperation(WorkOrderItemsCreate request)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                return Ok(_workOrderItemsManager.AddWorkOrderOperation(request));
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.AddWorkOrderOperation", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }
        
        /// <summary>
        /// The type filter is a substring test on the raw route string. For example, with
        /// setItemTypes "AB,CD", the types "AB" and "CD" pass, and so do "B" and "D". Search
        /// matches ident or name containing the text; an empty search keeps all rows. Take(100)
        /// caps the result without any ordering, so which 100 come back is up to the data source.
        /// The query is returned unexecuted and runs during response serialization, outside any
        /// error handling.
        /// </summary>
        [HttpGet("get-items-by-items-types/{setItemTypes}/{search?}")]
        public IEnumerable<SetIdentLookup> GetSetItemsByItemTypes(string setItemTypes, string search)
        {
            return _setItemManager.Get()
                .Where(x => !string.IsNullOrWhiteSpace(x.AcIdent))
                .Where(x => setItemTypes.Contains(x.TypeNavigation.AcType))
                .Where(x => string.IsNullOrEmpty(search) || x.AcIdent.Contains(search) || x.AcName.Contains(search))
                .ProjectTo<SetIdentLookup>(_mapper.ConfigurationProvider)
                .Take(100);
           
            
        }


        /// <summary>
        /// Awaits the manager's save and returns its result. Invalid input gives 400, and failures
        /// are logged and give 500.
        /// </summary>
        [HttpPost("add-work-order-items-temp-data")]
        public async Task<ActionResult<TWtWoExItemTempData>> AddWorkOrderItemTempData(TWtWoExItemTempData request)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var result = await _workOrderItemsManager.AddWorkOrderItemTempData(request);
                return Ok(result);
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.AddWorkOrderItemTempData", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }


        /// <summary>
        /// The :int constraint means a non-numeric segment matches no route, so such a request gets
        /// 404 before this method runs.
        /// </summary>
        [HttpGet("get-work-order-item-temp-data/{anLnkQid:int}")]
        public async Task<ActionResult<TWtWoExItemTempData>> GetWorkOrderItemTempData( int anLnkQid)
        {
            try
            {
                var result = await _workOrderItemsManager.GetWorkOrderItemTempData(anLnkQid);
                return Ok(result);
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetWorkOrderItemTempData", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }

        /// <summary>
        /// The manager's results are materialized inside the try, so a failure in the confirmation
        /// becomes a logged 500 instead of a partial list.
        /// </summary>
        [HttpPost("confirm-wo-materials-issue")]
        public ActionResult<List<SpExecResult>> ConfirmWOMaterialsIssue(WoExMaterialsConfirm request)
        {

            try
            {
                var data = _workOrderItemsManager.ConfirmMaterialsIssue(request);
                return Ok(data.ToList());
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.ConfirmMaterialsIssue", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }


        /// <summary>
        /// Same handling as ConfirmWOMaterialsIssue, applied to confirming operation work.
        /// </summary>
        [HttpPost("confirm-wo-operations-work")]
        public ActionResult<List<SpExecResult>> ConfirmWOOperationsWork(WoExOperationsConfirm request)
        {
            try
            {
                var data = _workOrderItemsManager.ConfirmOperationsWork(request);
                return Ok(data.ToList());
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.ConfirmWOOperationsWork", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }
        

        /// <summary>
        /// The projection stays deferred and runs during serialization, so any database error
        /// occurs outside this method.
        /// </summary>
        [HttpGet, Route("get-set-holdups")]
        public IEnumerable<HoldUpResponse> GetSetHoldUps()
        {
            return _workOrderItemsManager.GetSetHoldUps().ProjectTo<HoldUpResponse>(_mapper.ConfigurationProvider); ;
        }


        [HttpGet, Route("get-set-scrap")]
        public IEnumerable<ScrapsResponse> GetSetScraps()
        {
            return _workOrderItemsManager.GetSetScraps().ProjectTo<ScrapsResponse>(_mapper.ConfigurationProvider);
        }


        /// <summary>
        /// Returns whatever the manager yields, with no projection or error handling here.
        /// </summary>
        [HttpGet, Route("get-wo-workers")]
        public IEnumerable<WorkersListResponse> GetWoExWorkers()
        {
            return _workOrderItemsManager.GetWoExWorkers();
        }

        /// <summary>
        /// The current user's id is taken from the request claims and passed along with the
        /// operation data.
        /// </summary>
        [HttpPost, Route("get-reg-oper-act")]
        public SpWorkRegCommitWork GetWoExRegOperAct(PaWoExRegOper data)
        {
            return _workOrderItemsManager.GetWoExRegOperAct(data, UserClaimsHelper.Id(User));
        }


        /// <summary>
        /// Returns every work row for the item and resource with its total, not a single page. Each
        /// row's MoveItemQid is kept only if the item's custom data lists it; otherwise it becomes
        /// null. Example: custom data {5, 7} keeps 5 on a row carrying 5 but nulls a row carrying
        /// 9. Rows are sorted newest BeginTime first.
        /// </summary>
        [HttpGet("get-work-order-item-work/{itemQId}/{resursID}")]
        public PagedResult<PaWoExItemWork> GetWorkOrderItemWork(int itemQId, string resursID)
        {
            var query = _mapper.ProjectTo<PaWoExItemWork>(_workOrderItemsManager.GetWoExItemWork(itemQId, resursID));

            // Collects the move-item ids from the item's custom data into a set for constant-time
            // membership checks.
            var customData = _workOrderItemsManager.GetWoExItemsCustomData(itemQId).Select(x => x.AnMoveItemQid).ToHashSet();
            //exclude wrongly send Claculation in WoExItemWork
            var data=query.AsEnumerable().Select(c => { c.MoveItemQid = !customData.Contains(c.MoveItemQid) ? null : c.MoveItemQid; return c; }).OrderByDescending(o => o.BeginTime);
            // AsQueryable only wraps the in-memory sequence; it does not send the sorted data back
            // to the database.
            var ordered = data.AsQueryable();

            return new PagedResult<PaWoExItemWork>
            {
                Items = ordered,
                TotalItems = ordered.Count()
            };
        }


        /// <summary>
        /// Items and TotalItems come from the same query, so Count runs it once more; Items holds
        /// all links, with no paging applied.
        /// </summary>
        [HttpGet("get-work-order-item-links/{itemQId}")]
        public PagedResult<PaLinkWoExItemMoveItem> GetWOMaterialsIssued(int itemQId)
        {
            var query = _workOrderItemsManager.GetLinkWoExItemMoveItem(itemQId);

            return new PagedResult<PaLinkWoExItemMoveItem>
            {
                Items = query,
                TotalItems = query.Count()
            };
        }


        /// <summary>
        /// ItemType is passed through to select which item kind is read. Failures are logged and
        /// return an empty list with 200.
        /// </summary>
        [HttpGet("get-wo-items-se-temp/{WoKey}/{ItemType}")]
        public ActionResult<List<LhfWoExItemSeTemp>> GetWOItemsSETemp(string WoKey, int ItemType)
        {
            try
            {
                var data = _workOrderItemsManager.GetWOExItemSETemp(WoKey, ItemType);
                return Ok(data.ToList());
            }




            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.GetWOItemsSETemp", e.Message);
                return new List<LhfWoExItemSeTemp>();
            }
        }


        /// <summary>
        /// Same handling as ConfirmWOOperationsWork, but routed to the manager's SE variant.
        /// </summary>
        [HttpPost("confirm-wo-operations-work-se")]
        public ActionResult<List<SpExecResult>> ConfirmWOOperationsWorkSE(WoExOperationsConfirm request)
        {
            try
            {
                var data = _workOrderItemsManager.ConfirmOperationsWorkSE(request);
                return Ok(data.ToList());
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.ConfirmOperationsWorkSE", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }

        /// <summary>
        /// Same handling as ConfirmWOMaterialsIssue, routed to ConfirmMaterialsIssueSE.
        /// </summary>
        [HttpPost("confirm-wo-materials-issue-se")]
        public ActionResult<List<SpExecResult>> ConfirmWOMaterialsIssuSE(WoExMaterialsConfirm request)
        {
            try
            {
                var data = _workOrderItemsManager.ConfirmMaterialsIssueSE(request);
                return Ok(data.ToList());
            }
            catch (Exception e)
            {
                LogError("WorkOrderItemsV2.ConfirmWOMaterialsIssuSE", e.Message);
                return StatusCode(500, "Internal server error");
            }
        }


        /// <summary>
        /// No try/catch, so errors from FinishAllMaterialsSE reach the pipeline.
        /// </summary>
        [HttpPost("finish-all-materials-SE/{WoKey}")]
        public ActionResult<GenericResponse> ConfirmIssueMatMassSE(string WoKey)
        {
            return _workOrderItemsManager.FinishAllMaterialsSE(WoKey); ;
        }




        /// <summary>
        /// The {itemType} segment binds to ItemType because route binding ignores case. ToList
        /// executes the query here, so failures surface inside the action.
        /// </summary>
        [HttpGet, Route("get-service-wo-position/{key}/{itemType}")]
        public IEnumerable<ServiceWoPosition> GetServiceWOPositions(string key, int ItemType)
        {
            return _workOrderItemsManager.GetServiceWOPositions(key, ItemType).ToList();
        }

        /// <summary>
        /// Logs only the exception message, without the stack trace, at Critical level and marked
        /// New. Messages longer than 1000 characters are cut: a 1500-character message keeps its
        /// first 1000.
        /// </summary>
        private void LogError(string action, string message)
        {
            // Domain and user name are read from the caller's claims, so each entry records which
            // user and domain made the failing request.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Critical,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }

}
