/*
 * Serves duty records read and updated through ITHeSetDutyManager, mapped to the PaDuty and
 * ItemExcises contracts with AutoMapper. Reads return a page, a search-filtered list or a single
 * record, and answer NotFound when nothing comes back. Update loads the stored record, overlays
 * the posted model on it, and commits only at IUnitOfWork.Save.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DutyController(
        IOptions<AppSettings> appSettings,
        ITHeSetDutyManager tHeSetDutyManager,
        IMapper mapper,
        IUnitOfWork unitOfWork
    ) : ControllerBase
    {
        private readonly AppSettings _appSettings = appSettings.Value;
        private readonly ITHeSetDutyManager _tHeSetDutyManager = tHeSetDutyManager;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMapper _mapper = mapper;

        [HttpGet]
        [Route("GetDutys")]
        public ActionResult<PagedResult<PaDuty>> Get([FromQuery] PagedRequest data)
        {
            var result = _tHeSetDutyManager.Get(data);
            // Both a null result and an empty result answer NotFound, so an empty page is never
            // returned.
            if (result != null && result.Count() > 0)
            {
                // TotalItems counts the whole result before Paginate trims it to the requested
                // page. ProjectTo then applies the PaDuty mapping to the paged source.
                return new PagedResult<PaDuty>
                {
                    TotalItems = result.Count(),
                    Items = _mapper.ProjectTo<PaDuty>(result.Paginate(data))
                };
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaDuty>> GetFiltered(string search = "")
        {
            // The optional {search?} segment defaults to an empty string, which is passed to the
            // manager unchanged.
            var paSetDuty = _tHeSetDutyManager.GetFiltered(search);
            if (paSetDuty != null)
            {
                return _mapper.Map<List<PaDuty>>(paSetDuty);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaDuty> Get(string id)
        {
            var paduty = _tHeSetDutyManager.GetById(id);
            if (paduty != null)
            {
                return _mapper.Map<PaDuty>(paduty);
            }

            return NotFound();
        }

        [HttpPost]
        public ActionResult Update(PaDuty model)
        {
            // The stored entity is looked up by AnQid, and the posted fields are mapped onto that
            // same instance so the manager updates it in place. User.Id() records who made the
            // change.
            var duty = _tHeSetDutyManager.GetByQId(model.AnQid);
            _tHeSetDutyManager.Update(_mapper.Map(model, duty), User.Id());

            // Nothing is persisted until this Save, which runs after Update.
            _unitOfWork.Save();

            return Ok();
        }

        [HttpGet]
        [Route("ItemExcises")]
        public ActionResult<ItemExcises> ItemExcises([FromQuery] ItemsExciseRequest model)
        {
            return _mapper.Map<ItemExcises>(_tHeSetDutyManager.GetExcise(model));
        }
    }
}
