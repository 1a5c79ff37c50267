/*
 * Exposes the set-parameter data through a single GET, mapping the manager's result to the
 * HfSetParam contract and answering 404 Not Found when the manager returns null.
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
    public class HfSetParamController : ControllerBase
    {
        private readonly ITHfSetParamManager _tHfSetParamManager;
        private readonly IMapper _mapper;

        public HfSetParamController(ITHfSetParamManager tHfSetParamManager, IMapper mapper)
        {
            _tHfSetParamManager = tHfSetParamManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<HfSetParam> Get()
        {
            var hfSetParams = _tHfSetParamManager.Get();
            // Only a null result takes the NotFound branch; any other object is mapped.
            if (hfSetParams != null)
            {
                return _mapper.Map<HfSetParam>(hfSetParams);
            }
            else
            {
                return NotFound();
            }
        }
    }
}
