/*
 * Serves authorized HTTP endpoints under api/CostDrv for listing, creating, updating, deleting and
 * linking cost-driver cases, and for the lookup lists behind selection inputs. Most actions hand
 * the work to the injected cost-driver service or a manager. Writes then call the unit of work's
 * Save, and changes are committed only when that Save runs. Several reads use AutoMapper's
 * ProjectTo to build contract objects from the queries. Catch blocks log through the private
 * LogError helper, which adds the caller's domain and user name from claims, and most of them
 * answer with status 500.
 */
#pragma warning disable CS0168
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user, because several of them read the caller's id,
    /// domain, user name or workflow data from the User claims.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CostDrvController : ControllerBase
    {
        private readonly ICostDrvService _costDrvService;
        private readonly ILogger<AuthenticationController> _logger;
        readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITHeCostDrvManager _tHeCostDrvManager;
        private readonly IVHeCostDrvMoveIssueItemManager _vHeCostDrvMoveIssueItemManager;
        private readonly ITPaSetCourtManager _tpaSetCourtManager;
        private readonly IVHeCostDrvLookManager _vHeCostDrvLookManager;
        private readonly IDocumentMetaDataService _documentMetaDataService;
        readonly ISessionCache _sessionCache;
        private readonly ISetItemCategoryManager _setItemCategoryManager;

        public CostDrvController(ICostDrvService costDrvService, ILogger<AuthenticationController> logger,
            IMapper mapper, IUnitOfWork unitOfWork, ITHeCostDrvManager tHeCostDrvManager, IVHeCostDrvMoveIssueItemManager vHeCostDrvMoveIssueItemManager,
            ITPaSetCourtManager tpaSetCourtManager, IVHeCostDrvLookManager vHeCostDrvLookManager, IDocumentMetaDataService documentMetaDataService
            , ISessionCache sessionCache, ISetItemCategoryManager setItemCategoryManager)
        {
            _costDrvService = costDrvService;
            _logger = logger;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _tHeCostDrvManager = tHeCostDrvManager;
            _vHeCostDrvMoveIssueItemManager = vHeCostDrvMoveIssueItemManager;
            _tpaSetCourtManager = tpaSetCourtManager;
            _vHeCostDrvLookManager = vHeCostDrvLookManager;
            _documentMetaDataService = documentMetaDataService;
            _sessionCache = sessionCache;
            _setItemCategoryManager = setItemCategoryManager;
        }
        
        [HttpPost]
        [Route("GetFiltered")]
        public ActionResult<IEnumerable<PaCostDrv>> GetFiltered(SearchCostDrvRequest request)
        {
            // ToList runs the service's filtered query right away, so the response carries a
            // concrete list and not a deferred sequence.
            var result = _costDrvService.GetFiltered(request).ToList();
            if (result != null)
            {
                return result;
            }
            return NotFound();
        }
        
        [HttpGet]
        public ActionResult<PagedResult<PaCostDrv>> Get([FromQuery] CaseListRequest request, string caseNumber = "")
        {
            try
            {
                // When the query string has no caseNumber, the service receives an empty string.
                var res = _costDrvService.Get(request, caseNumber);
                return Ok(res);
            }
            catch (Exception e)
            {
                // Messages longer than 1000 characters are cut to their first 1000 before logging.
                // A 1500-character message logs characters 0 to 999, and a 300-character message
                // is logged whole.
                LogError("CostDrv.GetCases", e.Message.Length > 1000 ? e.Message.Substring(0, 1000) : e.Message);

                // On failure the action returns an error status.
                return StatusCode(500);
            }
        }

        [HttpGet]
        [Route("GetCaseById/{costDrv}")]
        public ActionResult<PaCostDrv> GetCaseById(string costDrv)
        {
            // The manager returns a query, not a loaded entity, so the mapping on the next line
            // can run as part of that query.
            var q =  _tHeCostDrvManager.GetCaseById(costDrv);

            // ProjectTo maps each row to PaCostDrv inside the query. FirstOrDefault takes the
            // first match, so an unknown id gives a null value rather than a NotFound result.
            return _mapper.ProjectTo<PaCostDrv>(q).FirstOrDefault();
        }
        
        [HttpPost]
        public ActionResult<PaCostDrv> Create( PaCostDrv request)
        {
            try
            {
                // The service builds the new case and Save commits it. If Save throws, the catch
                // returns 500 and the created object is not sent back.
                var res = _costDrvService.Post(request);
                _unitOfWork.Save();
                return res;
            }
            catch (Exception e)
            {
                LogError("CostDrv.CreateCase", e.Message.Length > 1000 ? e.Message.Substring(0, 1000) : e.Message);

                return StatusCode(500);
            }
        }

        [HttpGet("get-statuses")]
        public ActionResult<IEnumerable<CostDrvStatus>> GetStatuses()
        {
            try
            {
                return Ok(_costDrvService.GetStatuses());
            }
            catch (Exception e)
            {
                // Unlike the case-level actions, this logs the full exception message with no
                // length cap.
                LogError("CostDrv.GetCostDrvStatuses", e.Message);

                return StatusCode(500);
            }
        }

        [HttpPut]
        public ActionResult<PaCostDrv> Update(PaCostDrv request)
        {
            try
            {
                // The id of the calling user is taken from claims and passed to the service with
                // the changed case.
                var tc = _costDrvService.Update(request, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return tc;
            }
            catch (Exception e)
            {
                LogError("CostDrv.UpdateCase", e.Message.Length > 1000 ? e.Message.Substring(0, 1000) : e.Message);

                return StatusCode(500);
            }
        }

        [HttpGet]
        [Route("CheckIfCaseNumberExists")]
        public bool CheckIfCaseNumberExists(string caseNumber)
        {
            // There is no try/catch here, so any exception from the service reaches the
            // framework's own error handling.
            return _costDrvService.CheckIfCaseNumberExists(caseNumber);
        }

        [HttpGet]
        [Route("parentcase-lookupitems")]
        public ActionResult<IEnumerable<ParentCaseLookupItemsResult>> GetParentCaseLookupItems(string searchTerm = "", string costDrv = "")
        {
            // Each matching case becomes a lookup row. Subject joins only the subjects of type "C"
            // with ", ": two such subjects A and B give "A, B", and none give an empty string.
            return _tHeCostDrvManager.GetParentCaseLookupItems(searchTerm, costDrv).Select(x => new ParentCaseLookupItemsResult()
            {
                CostDrv = x.AcCostDrv,
                QId = x.AnQid,
                RefNum = x.CostDrvTmNavigation.AcRefNum,
                Subject = string.Join(", ", x.CostDrvTmSubj.Where(y => y.AcSubjType == "C").Select(subj => subj.AcSubject)),
                Note = x.AcNote
            }).ToList();
        }

        [HttpGet]
        [Route("costdrv-lookupitems")]
        public IEnumerable<Select2Response> GetCostDrvLookupItems()
        {
            return _costDrvService.GetCostDrvLookupItems();
        }
        
        [HttpGet]
        [Route("case-lookupitems")]
        public ActionResult<IEnumerable<ParentCaseLookupItemsResult>> GetCaseLookupItems(string searchTerm = "")
        {
            // This uses the same projection as the parent-case lookup but passes an empty costDrv,
            // so only the search term narrows the manager's query.
            return _tHeCostDrvManager.GetParentCaseLookupItems(searchTerm, "").Select(x => new ParentCaseLookupItemsResult()
            {
                CostDrv = x.AcCostDrv,
                QId = x.AnQid,
                RefNum = x.CostDrvTmNavigation.AcRefNum,
                Subject = string.Join(", ", x.CostDrvTmSubj.Where(y => y.AcSubjType == "C").Select(subj => subj.AcSubject)),
                Note = x.AcNote
            }).ToList();
        }

        [HttpGet]
        [Route("cases-list")]
        public ActionResult<List<PaCostDrv>> GetCasesList()
        {
            // The whole case set is taken with no paging or filter, then projected and loaded into
            // one list.
            var res = _tHeCostDrvManager.GetAll();
            return _mapper.ProjectTo<PaCostDrv>(res).ToList();
        }

        [HttpPut("delete-list")]
        public ActionResult<CaseDeleteResponse> DeleteCases([FromBody] IEnumerable<string> caseNums)
        {
            // The manager builds the CaseDeleteResponse for the given case numbers, and the action
            // returns it unchanged.
            var deleteResult = _tHeCostDrvManager.Delete(caseNums);
            return deleteResult;
        }

        [HttpGet("financial-reviews")]
        public ActionResult<PagedResult<FinancialReview>> GetFinancialReviews([FromQuery] CaseListRequest request, string costDrv)
        {
            // TotalItems counts the whole filtered query before paging, while Items holds only the
            // slice Paginate picks from the request. With 45 matches and a page of 20, TotalItems
            // is 45 and Items has at most 20 entries.
            var query = _vHeCostDrvMoveIssueItemManager.GetFinancialReviews(request, costDrv);

            return new PagedResult<FinancialReview>
            {
                TotalItems = query.Count(),
                Items = _mapper.ProjectTo<FinancialReview>(query.Paginate(request)).ToList()
            };
        }

        [HttpGet]
        [Route("courts-lookupitems")]
        public ActionResult<IEnumerable<Select2Response>> GetCourtsLookupItems(string searchTerm)
        {
            // Each court becomes a Key/Value pair: the numeric id as a string and the court name.
            return _tpaSetCourtManager.GetCourts(searchTerm)
                .Select(x => new Select2Response()
                { 
                    Key = x.AnId.ToString(),
                    Value = x.AcName
                })
                .ToList();
        }

        [HttpGet]
        [Route("types-of-law-lookupitems")]
        public ActionResult<IEnumerable<Select2Response>> GetTypesOfLawLookupItems(string searchTerm)
        {
            // The starting point is item categories that match fixed codes for the set, the active
            // flag and the type.
            var query = _setItemCategoryManager.Get().Where(x => x.AcSetOfItem == "7TM" && x.AcActive == "T" && x.AcType == "P");

            // A null, empty or whitespace-only term keeps the whole fixed set. Any other term must
            // appear in either the name or the classification code.
            if (!string.IsNullOrWhiteSpace(searchTerm))
            {
                query = query.Where(x =>
                    x.AcName.Contains(searchTerm) ||
                    x.AcClassif.Contains(searchTerm));
            }

            // The classification code, not a numeric id, serves as the key of each returned entry.
            return query.Select(x => new Select2Response()
            {
                Key = x.AcClassif,
                Value = x.AcName
            }).ToList();
        }

        [HttpGet]
        [Route("case-doc-type-lookupitems")]
        public ActionResult<IEnumerable<Select2Response>> GetCaseDocTypeLookupItems()
        {
            try
            {
                return Ok(_costDrvService.GetCaseDocTypeLookupItems());
            }
            catch (Exception e)
            {
                LogError("CostDrv.GetCaseDocTypeLookupItems", e.Message);

                return StatusCode(500);
            }
        }

        [HttpGet]
        [Route("lookup")]
        public async Task<ActionResult<List<CostDrvLookupItem>>> Lookup(string searchTerm = "")
        {
            // The workflow API data comes from the caller's claims and the session cache. The
            // service is asked for the fixed lookup name with the search term, and four string
            // fields are read from each returned item.
            var response = await _documentMetaDataService.MetaDataLookup(UserClaimsHelper.WFApiData(User, _sessionCache), "ltStrNAll", searchTerm);
            return response.Items.Select(x => new CostDrvLookupItem()
            {
                Name = x.GetString("acName"),
                CostDrv = x.GetString("acCostDrv"),
                Classif = x.GetString("acClassif"),
                Status = x.GetString("acStatus")
            }).ToList();
        }

        [HttpPost("connect-subcases")]
        public ActionResult<ConnectSubcasesResponse> ConnectSubcases([FromBody] ConnectSubcasesRequest request)
        {
            // The null-conditional checks turn a missing body into the same 400 response as a
            // blank parent or an empty child list.
            if (string.IsNullOrEmpty(request?.ParentCostDrv) || request?.ChildCostDrvs == null || request.ChildCostDrvs.Length == 0)
            {
                return BadRequest(new ConnectSubcasesResponse { Success = false, Message = "Invalid parameters" });
            }

            // connectedCount and errors collect results across the loop, so one failing child does
            // not stop the rest from being processed.
            int connectedCount = 0;
            var errors = new List<string>();

            foreach (var childCostDrv in request.ChildCostDrvs)
            {
                try
                {
                    var childCase = _tHeCostDrvManager.GetCaseById(childCostDrv).FirstOrDefault();
                    
                    if (childCase != null)
                    {
                        // A child that already has a parent is not moved. The child and its
                        // current parent are recorded as "child|parent" and the loop goes on to
                        // the next child.
                        if (!string.IsNullOrEmpty(childCase.AcSuprCostDrv))
                        {
                            errors.Add($"{childCostDrv}|{childCase.AcSuprCostDrv}");
                            continue;
                        }

                        // Save runs once per child, so each link is committed on its own, and
                        // children linked before a later failure stay linked.
                        childCase.AcSuprCostDrv = request.ParentCostDrv;
                        _tHeCostDrvManager.Update(childCase, UserClaimsHelper.Id(User));
                        _unitOfWork.Save();
                        connectedCount++;
                    }
                    else
                    {
                        errors.Add($"Case {childCostDrv} not found");
                    }
                }
                catch (Exception ex)
                {
                    // The message from up to two levels of inner exceptions is preferred, falling
                    // back to the outer message when there is no inner exception.
                    var error = ex.InnerException?.InnerException?.Message ?? ex.InnerException?.Message ?? ex.Message;
                    errors.Add($"Error connecting {childCostDrv}: {error}");
                    LogError("CostDrv.ConnectSubcases", $"Error connecting {childCostDrv}: {error}");
                }
            }

            // Success means at least one child was linked. With three children where one already
            // has a parent and two link, Success is true, ConnectedCount is 2, TotalCount is 3,
            // and errors holds one entry.
            return Ok(new ConnectSubcasesResponse
            {
                Success = connectedCount > 0,
                ConnectedCount = connectedCount,
                TotalCount = request.ChildCostDrvs.Length,
                Errors = errors
            });
        }

        [HttpPost("disconnect-subcase")]
        public ActionResult<DisconnectSubcaseResponse> DisconnectSubcase([FromBody] DisconnectSubcaseRequest request)
        {
            if (string.IsNullOrEmpty(request?.CostDrv))
            {
                return BadRequest(new DisconnectSubcaseResponse { Success = false, Message = "Invalid parameters" });
            }

            try
            {
                var childCase = _tHeCostDrvManager.GetCaseById(request.CostDrv).FirstOrDefault();
                
                if (childCase != null)
                {
                    // The parent link is cleared to an empty string. The connect check treats both
                    // null and empty as having no parent, so the child can be linked again later.
                    childCase.AcSuprCostDrv = string.Empty;
                    _tHeCostDrvManager.Update(childCase, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                    
                    return Ok(new DisconnectSubcaseResponse { Success = true });
                }
                else
                {
                    return NotFound(new DisconnectSubcaseResponse { Success = false, Message = "Case not found" });
                }
            }
            catch (Exception ex)
            {
                LogError("CostDrv.DisconnectSubcase", ex.Message);
                // The 500 response body carries the exception message so the caller can show the
                // reason.
                return StatusCode(500, new DisconnectSubcaseResponse { Success = false, Message = ex.Message });
            }
        }

        [HttpGet]
        [Route("neighbour")]
        public ActionResult<CaseNeighbourResponse> GetNeighbour( string costDrv, bool isPrevious = true)
        {
            try
            {
                // isPrevious defaults to true when omitted. The manager decides the ordering that
                // defines which case is the neighbour.
                string neighbourCostDrv = _tHeCostDrvManager.GetNeighbour(costDrv, isPrevious); 
                return Ok(new CaseNeighbourResponse { CostDrv = neighbourCostDrv });
            }
            catch (Exception ex)
            {
                LogError("CostDrv.GetNeighbour", ex.Message);
                // On failure, CostDrv is null in the response body alongside the 500 status.
                return StatusCode(500, new CaseNeighbourResponse { CostDrv = null });
            }
        }

        /// <summary>
        /// Each error record combines the action name and message with fixed Area, LogLevel and
        /// Status values, plus the caller's domain and user name from claims.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
