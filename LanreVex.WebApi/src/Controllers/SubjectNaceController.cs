/*
 * Serves read-only subject NACE records to authenticated callers. Each action asks the injected
 * manager for entity data and maps it through AutoMapper into PaSubjectNace contracts, answering
 * 404 when the manager returns null.
 */
using System.Collections.Generic;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SubjectNaceController : ControllerBase
    {
        private readonly ITHeSetSubjNaceManager _tHeSetSubjNaceManager;
        private readonly IMapper _mapper;

        public SubjectNaceController(ITHeSetSubjNaceManager tHeSetSubjNaceManager, IMapper mapper)
        {
            _tHeSetSubjNaceManager = tHeSetSubjNaceManager;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaSubjectNace> Get(string id)
        {
            // The raw route string is passed straight to the manager with no format check, so an
            // unknown id lands in the null branch below.
            var model = _tHeSetSubjNaceManager.GetById(id);
            if (model != null)
            {
                return _mapper.Map<PaSubjectNace>(model);
            }

            return NotFound();
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaSubjectNace>> Get()
        {
            var models = _tHeSetSubjNaceManager.Get();
            // Only a null result gives 404; an empty collection maps to an empty list and returns
            // 200.
            if (models != null)
            {
                return _mapper.Map<List<PaSubjectNace>>(models);
            }

            return NotFound();
        }
    }
}
