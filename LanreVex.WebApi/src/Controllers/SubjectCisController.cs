/*
 * Returns subject certificate records for authenticated callers, either one by string id or all of
 * them, mapped to PaSubjectCis contracts, with 404 when the manager returns null.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SubjectCisController : ControllerBase
    {
        private readonly ITHeSetSubjCisManager _tHeSetSubjCisManager;
        private readonly IMapper _mapper;
        public SubjectCisController(ITHeSetSubjCisManager tHeSetSubjCisManager, IMapper mapper)
        {
            _tHeSetSubjCisManager = tHeSetSubjCisManager;
            _mapper = mapper;
        }
        [HttpGet("{id}")]
        public ActionResult<PaSubjectCis> Get(string id)
        {
            var singleCertInfo = _tHeSetSubjCisManager.GetById(id);
            // Only a null lookup result gives 404.
            return (singleCertInfo != null) ? _mapper.Map<PaSubjectCis>(singleCertInfo) : NotFound();
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaSubjectCis>> Get()
        {
            var allCertInfo = _tHeSetSubjCisManager.Get();
            // An empty collection is not null, so it maps to an empty list with 200; only a null
            // result gives 404.
            return (allCertInfo != null) ? _mapper.Map<List<PaSubjectCis>>(allCertInfo) : NotFound();
        }
    }
}
