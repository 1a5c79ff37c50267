/*
 * Lists fiscal templates for authorized callers, mapping entities to PaFiscTemplate with
 * AutoMapper. Results come either as a sorted, paged page with a total count or as a full list
 * filtered by an optional search term.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class FiscalTemplateController : ControllerBase
    {
        private readonly IFiscalTemplateManager _fiscalTemplateManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public FiscalTemplateController(IFiscalTemplateManager fiscalTemplateManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _fiscalTemplateManager = fiscalTemplateManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpPost]
        [Route("Get")]
        public PagedResult<PaFiscTemplate> Get(Contracts.PagedRequest data)
        {
            var result = _fiscalTemplateManager.Get(data);

            // The count is taken on the unpaged query, so TotalItems is the number of all matches
            // while Items holds one sorted page.
            return new PagedResult<PaFiscTemplate>()
            {
                TotalItems = result.Count(),
                Items = _mapper.ProjectTo<PaFiscTemplate>(result.Sort(data).Paginate(data))
            };
        }

        [HttpGet]
        [Route("{search?}")]
        public ActionResult<List<PaFiscTemplate>> GetFiltered(string search)
        {
            var templates = _fiscalTemplateManager.GetFiltered(search);
            // The search segment is optional, so search can be null. A null result from the
            // manager maps to 404, while an empty list returns 200.
            if (templates != null)
            {                
                return _mapper.Map<List<PaFiscTemplate>>(templates);
            }           

            return NotFound();
        }
    }
}
