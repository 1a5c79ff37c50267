/*
 * Serves one parameter object to authorized callers, mapping the manager's single result to
 * PaSetParam2 and answering 404 when the manager returns null.
 */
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
    public class SetParam2Controller : ControllerBase
    {

        private readonly ITheSetParam2Manager _theSetParam2Manager;
        private readonly IMapper _mapper;

        public SetParam2Controller(ITheSetParam2Manager theSetParam2Manager, IMapper mapper)
        {
            _theSetParam2Manager = theSetParam2Manager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<PaSetParam2> Get()
        {
            // The manager hands back a single object, not a collection, so it is mapped straight
            // to PaSetParam2.
            var setParam2 = _theSetParam2Manager.Get();
            if (setParam2 != null)
                return _mapper.Map<PaSetParam2>(setParam2);
            return NotFound();
        }
    }
}
