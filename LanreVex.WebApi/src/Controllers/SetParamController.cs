/*
 * Returns the first parameter record from the manager's query to authorized callers, projected to
 * PaSetParam.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetParamController : ControllerBase
    {
        private readonly ITheSetParamManager _theSetParamManager;
        private readonly IMapper _mapper;

        public SetParamController(ITheSetParamManager theSetParamManager, IMapper mapper)
        {
            _theSetParamManager = theSetParamManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<PaSetParam> Get()
        {
            // ProjectTo runs the mapping inside the query, and FirstOrDefault yields null when
            // there are no rows; that null is returned as it is rather than turned into NotFound.
            return  _mapper.ProjectTo<PaSetParam>(_theSetParamManager.Get()).FirstOrDefault();
        }
    }
}
