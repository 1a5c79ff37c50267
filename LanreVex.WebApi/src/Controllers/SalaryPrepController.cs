/*
 * Returns one page of salary-prep records for the calling user, whose subject claim is passed to
 * the manager to scope the query. The result is mapped to the response contract, and exceptions
 * propagate because the action has no try/catch.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [ApiController]
    [Authorize]
    [Route("api/[controller]")]
    public class SalaryPrepController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IThrSlryPrepManager _thrSlryPrepManager;
        private readonly IMapper _mapper;

        public SalaryPrepController(IOptions<AppSettings> appSettings, IThrSlryPrepManager thrSlryPrepManager, IMapper mapper)
        {
            _appSettings = appSettings.Value;
            _thrSlryPrepManager = thrSlryPrepManager;
            _mapper = mapper;
        }

        [HttpPost]
        [Route("GetByWorker")]
        public ActionResult<PagedResult<PaSlryPrep>> GetByWorker(PagedRequest data)
        {
            // The user's subject claim, not a request field, decides which worker's records the
            // manager returns.
            var items = _thrSlryPrepManager.Get(data, UserClaimsHelper.AcSubject(User));

            var result = new PagedResult<PaSlryPrep>();
            // The count is taken before sorting and paging, so TotalItems is the full match count.
            // For example, 45 matches stay 45 here whichever page is requested.
            result.TotalItems = items.Count();

            // Descending AcKey order is applied first, then the request's Sort and Paginate
            // settings.
            var itemss = items.OrderByDescending(o => o.AcKey)
                .Sort(data)
                .Paginate(data);
            // ProjectTo applies the configured AutoMapper mapping to PaSlryPrep directly on the
            // query.
            result.Items = _mapper.ProjectTo<PaSlryPrep>(itemss);

            return result;
        }
    }
}
