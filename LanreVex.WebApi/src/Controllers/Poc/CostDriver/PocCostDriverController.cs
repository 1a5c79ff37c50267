/*
 * Serves an authorized typeahead lookup of cost drivers under api/poc/cost-driver. The manager
 * builds a query from the search text and department, and AutoMapper projects it into value/label
 * items. ToList then runs the query and returns the list.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi.Controllers.Poc.CostDriver
{
    [Authorize]
    [ApiController]
    [Route("api/poc/cost-driver")]
    public class PocCostDriverController
    {
        private readonly IMapper _mapper;
        private readonly ITHeCostDrvManager _tHeCostDrvManager;

        public PocCostDriverController(IMapper mapper, ITHeCostDrvManager tHeCostDrvManager)
        {
            _mapper = mapper;
            _tHeCostDrvManager = tHeCostDrvManager;
        }

        /// <summary>
        /// The department narrows cost drivers inside GetFiltered. Output fields follow the
        /// AutoMapper profile.
        /// </summary>
        [HttpGet]
        [Route("cost-driver-lookup")]
        public List<ValueLabelDto<string>> CostDriverLookup(string search, string department)
        {
            // Both arguments pass through unchanged, so GetFiltered decides how empty or null
            // values behave and whether results are capped.
            var result = _tHeCostDrvManager.GetFiltered(search, department);
            // ProjectTo works on a queryable source and folds the profile's mapping into the query
            // itself.
            return _mapper.ProjectTo<ValueLabelDto<string>>(result).ToList();
        }
    }
}
