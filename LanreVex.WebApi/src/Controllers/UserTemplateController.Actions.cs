/*
 * Exposes HTTP endpoints for user templates, and every action requires an authenticated caller.
 * One endpoint looks up templates by form name for the calling user, and the other creates a new
 * template record. Each action delegates to the injected template manager and uses AutoMapper to
 * turn the returned entities into contract objects. When the manager returns null, the action
 * answers 404.
 */
using System.Collections.Generic;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class UserTemplateController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public UserTemplateController(IOptions<AppSettings> appSettings, ITPaUserTemplateManager tPaUserTemplateManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet("GetByName/{name}")]
        public ActionResult<IEnumerable<UserTemplateData>> GetByName(string name)
        {
            // The caller's id is read from the authenticated principal's claims, so the lookup
            // uses both the route name and the identity of the caller.
            var q = _tPaUserTemplateManager.GetByFormName(name, UserClaimsHelper.Id(User));

            // Only a null result gives 404; an empty result still maps to an empty list and
            // returns 200.
            if (q != null)
            {
                return _mapper.Map<List<UserTemplateData>>(q);
            }

            return NotFound();
        }

        [HttpGet("Create/{xml}")]
        public ActionResult<UserTemplateData> Create(string xml)
        {
            var newTPaUserTemplate = new TPaUserTemplate();
            
            // A default-constructed entity is passed to the manager, and whatever the manager
            // returns is mapped back.
            var createdTPaUserTemplate = _tPaUserTemplateManager.Create(newTPaUserTemplate);

            if (createdTPaUserTemplate != null)
            {
                return _mapper.Map<UserTemplateData>(createdTPaUserTemplate);
            }

            return NotFound();
        }
    }
}
