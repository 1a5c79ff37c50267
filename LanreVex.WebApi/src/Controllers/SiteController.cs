/*
 * Resolves a site by domain name: the site manager looks the domain up, a found entry is mapped to
 * the Site contract, and otherwise the action returns 404. Unlike the two controllers above, this
 * class carries no [Authorize] attribute.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SiteController : ControllerBase
    {
        protected readonly IMapper _mapper;
        protected readonly ISiteManager _siteManager;

        public SiteController(IMapper mapper, ISiteManager siteManager)
        {
            _mapper = mapper;
            _siteManager = siteManager;
        }

        [HttpGet]
        [Route("{domainName}")]
        public ActionResult<Site> Get(string domainName)
        {
            var domain = _siteManager.FindByDomainName(domainName);
            if (domain != null)
            {
                return _mapper.Map<Site>(domain);
            }

            return NotFound();
        }
    }
}
