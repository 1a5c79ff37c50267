/*
 * Serves endpoints for item-to-classification link records. Two reads list links filtered by
 * document type or by item, and a third searches the classification list by prefix. Delete and
 * save change records through the link manager and then commit through the shared unit of work.
 * Reads are projected by AutoMapper inside the query and materialized with ToList. Write failures
 * are caught, logged with the user's domain and name, and returned as a not-OK status instead of
 * an exception.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetItemCpaController : ControllerBase
    {
       
        private readonly ITHeSetItemCpaManager _tHeSetItemCpaManager;
        private readonly ITHeSetClassProdByActManager _tHeSetClassProdByActManager;
        /// <summary>
        /// The manager calls below are each followed by this object's Save, which is the step that
        /// commits.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public SetItemCpaController(IMapper mapper
            , IUnitOfWork unitOfWork
            , ILogger<AuthenticationController> logger
            , ITHeSetItemCpaManager tHeSetItemCpaManager
            , ITHeSetClassProdByActManager tHeSetClassProdByActManager)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _tHeSetItemCpaManager = tHeSetItemCpaManager;
            _tHeSetClassProdByActManager = tHeSetClassProdByActManager;
        }

        [HttpGet]
        [Route("get-for-doctype")]
        public List<PaSetItemCpa> GetForDocType(string docType)
        {
            // Rows with an empty document type are included for every requested type. Asking for
            // "X" returns the X rows plus those general rows, sorted by classification code.
            return _mapper.ProjectTo<PaSetItemCpa>(_tHeSetItemCpaManager.Get()
                .Where(x => x.AcDocType == docType || x.AcDocType == string.Empty).OrderBy(o => o.AcClassProdByAct))
                .ToList();

        }
        [HttpGet]
        [Route("get-set-item-cpa/{itemId}")]
        public List<PaSetItemCpa> GetSetItemCpa(int itemId)
        {
            return _mapper.ProjectTo<PaSetItemCpa>(_tHeSetItemCpaManager.Get()
                .Where(x => x.AnItemQid == itemId).OrderBy(o => o.AcClassProdByAct))
                .ToList();

        }
        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // Delete runs before Save. If either throws, the catch logs the id and the method
                // falls through to a NotOk that carries no detail.
                _tHeSetItemCpaManager.Delete(anQid);
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Delete",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = anQid.ToString(),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
            }

            return StatusResponse.NotOk();
        }
        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] PaSetItemCpa model)
        {
            try
            {

                // The DTO is mapped to the domain entity and passed along with the caller's id,
                // taken from the claims.
                _tHeSetItemCpaManager.Save(_mapper.Map<WebApiDomain.Models.THeSetItemCpa>(model), UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                // The request is logged as the model serialized to JSON, so the failing input can
                // be seen in the log.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Save",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                // Returns the inner exception's full text when there is one, and otherwise the
                // outer message.
                return StatusResponse.NotOk(ex.InnerException?.ToString() ?? ex.Message);
            }

        }
        [HttpGet]
        [Route("get-clasif-kpd")]
        public List<ClasifKPD> GetClasifKPD(string filter)
        {

            // An empty or null filter makes the predicate true for every row. Otherwise a row
            // matches when its category or name starts with the filter; for example, "01" keeps
            // category "01.11" and drops "10.01".
            return _mapper.ProjectTo<ClasifKPD>(_tHeSetClassProdByActManager.Get().Where(x => !string.IsNullOrEmpty(filter) ? (x.AcCategory.StartsWith(filter) || x.AcName.StartsWith(filter)) : true).OrderBy(o => o.AcCategory))
                .ToList();
        }
    }
}
