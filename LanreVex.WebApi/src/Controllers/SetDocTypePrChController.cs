/*
 * Serves a paged list of document-type records to authenticated callers on GET api/SetDocTypePrCh.
 * The query-string PagedRequest goes to the manager, and the query it returns is both counted and
 * sorted. The sorted query is then projected into the contract type through AutoMapper. When the
 * manager returns null, the action answers 404 instead.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using NLog.Targets.Wrappers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetDocTypePrChController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITPaSetDocTypePrChManager _tPaSetDocTypePrChManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public SetDocTypePrChController(
           IOptions<AppSettings> appSettings,
            ITPaSetDocTypePrChManager tPaSetDocTypePrChManager,
            IMapper mapper,
            IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _tPaSetDocTypePrChManager = tPaSetDocTypePrChManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<PagedResult<PaSetDocTypePrCh>> Get([FromQuery] PagedRequest data)
        {
            // The whole paging request goes to the manager, so any filtering by its fields happens
            // there.
            var items = _tPaSetDocTypePrChManager.Get(data);

            if (items != null)
            {
                // Sort is applied but not Paginate, so TotalItems and Items both cover the full
                // set the manager returned. ProjectTo builds the projection over the sorted query
                // instead of mapping loaded objects.
                return new PagedResult<PaSetDocTypePrCh>
                {
                    TotalItems = items.Count(),
                    Items = _mapper.ProjectTo<PaSetDocTypePrCh>(items.Sort(data))
                };
            }
            // Only a null from the manager gives 404; an empty query still gives 200 with
            // TotalItems 0.
            return NotFound();
        }
    }
}
