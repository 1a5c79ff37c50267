/*
 * Lists pay reference templates for authorized callers by projecting the manager's query to
 * PaSetPayRefTemplate.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetPayRefTemplateController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IVHeSetPayRefTemplateManager _vHeSetPayRefTemplateManager;
        private readonly IMapper _mapper;

        public SetPayRefTemplateController(IOptions<AppSettings> appSettings, IVHeSetPayRefTemplateManager vHeSetPayRefTemplateManager, IMapper mapper)
        {
            _appSettings = appSettings.Value;
            _vHeSetPayRefTemplateManager = vHeSetPayRefTemplateManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<List<PaSetPayRefTemplate>> Get()
        {
            // ProjectTo makes the mapping part of the query itself, and ToList then executes it;
            // with no source rows the caller gets an empty list rather than a 404.
            return _mapper.ProjectTo<PaSetPayRefTemplate>(_vHeSetPayRefTemplateManager.Get()).ToList();
        }
    }
}
