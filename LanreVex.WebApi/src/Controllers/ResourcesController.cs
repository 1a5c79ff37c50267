using System.Collections.Generic;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Applies to every action here, so requests without an authenticated user are rejected before
    /// Get runs.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ResourcesController : ControllerBase
    {
        private readonly IThfSetResursManager _resourcesManager;
        private readonly IMapper _mapper;

        public ResourcesController(IThfSetResursManager resourcesManager, IMapper mapper)
        {
            _resourcesManager = resourcesManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaSetResurs>> Get()
        {
            var resources = _resourcesManager.Get();

            // Only a null result gives 404; an empty collection still passes and returns 200 with
            // an empty list.
            if (resources != null)
            {
                // Maps the manager's items into a new list of PaSetResurs contracts, so the
                // response carries mapped contracts rather than the manager's objects.
                return new ActionResult<IEnumerable<PaSetResurs>>(_mapper.Map<List<PaSetResurs>>(resources));
            }
            return NotFound();
        }
    }
}
