/*
 * Returns the web licences available to the caller. When none are found, it refreshes them once
 * from the licence service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/sys-licence")]
    public class SysLicenceController : ControllerBase
    {
        private readonly ISessionCache _sessionCache;
        private readonly ILicenceService _licenceService;

        public SysLicenceController(
            ISessionCache sessionCache,
            ILicenceService licenceService
        )
        {
            _sessionCache = sessionCache;
            _licenceService = licenceService;
        }

        [HttpGet]
        [Route("get-web-licences")]
        public async Task<ActionResult<List<SysLicence>>> GetWebLicences(string searchTerm = "")
        {
            // The query is kept apart from the materialized list so it can be enumerated again
            // after a refresh.
            var licencesQ = _licenceService.GetWebLicences();
            var licences = licencesQ.ToList();
            if (!licences.Any())
            {
                // The refresh uses the caller's API data from the session cache and the caller's
                // domain claim. If it reports failure, the empty list is returned as it is.
                var refreshed = await _licenceService.RefreshLicences(UserClaimsHelper.WFApiData(User, _sessionCache), UserClaimsHelper.Domain(User));
                if (refreshed)
                {
                    return licencesQ.ToList();
                }
            }
            return licences;
        }
    }
}
