/*
 * Serves per-user template data under api/UserTemplate to authorized callers through the template
 * manager. GetByName passes a form name together with the caller's claim-based user id. Create
 * asks the manager to create a default-constructed TPaUserTemplate. Both actions map the manager's
 * result to contract types with AutoMapper and return 404 when the manager yields null.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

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
            // The user id comes from the authenticated principal's claims, not from the request,
            // so callers cannot supply another user's id.
            var data = _tPaUserTemplateManager.GetByFormName(name, Helpers.UserClaimsHelper.Id(User));
            if (data != null)
            {
                // A non-null result maps to a list; an empty result still returns 200.
                return _mapper.Map<List<UserTemplateData>>(data);
            }
            return NotFound();
        }

        [HttpGet("Create/{xml}")]
        public ActionResult<UserTemplateData> Create(string xml)
        {
            // The entity passed to the manager has only default values. The manager's returned
            // entity is the one mapped back to the caller.
            var model = new TPaUserTemplate();
            var entity = _tPaUserTemplateManager.Create(model);
            if (entity != null)
            {
                return _mapper.Map<UserTemplateData>(entity);
            }
            return NotFound();
        }
    }
}
