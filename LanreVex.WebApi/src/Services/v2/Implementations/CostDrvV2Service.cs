/*
 * Builds lookup lists of cost drivers for selection controls from the manager's search-filtered
 * query, dropping entries with status "N" when only active ones are wanted.
 */
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class CostDrvV2Service : ICostDrvV2Service
    {
        private readonly ITHeCostDrvManager _tHeCostDrvManager;
        public CostDrvV2Service(ITHeCostDrvManager tHeCostDrvManager)
        {
            _tHeCostDrvManager = tHeCostDrvManager;
        }

        /// <summary>
        /// Key and Value both carry the code; ToList runs the query before returning.
        /// </summary>
        public IEnumerable<Select2Response> GetCostDrvLookupItems(string search = "")
        {
            return _tHeCostDrvManager.GetFiltered(search, string.Empty)
                .Select(x => new Select2Response
                {
                    Key = x.AcCostDrv,
                    Value = x.AcCostDrv
                })
                .ToList();
        }

        /// <summary>
        /// Status "N" marks entries left out of the active list.
        /// </summary>
        public IEnumerable<Select2Response> GetActiveCostDrvLookupItems(string search = "")
        {
            return _tHeCostDrvManager
                .GetFiltered(search, string.Empty)
                .Where(x => x.AcStatus != "N")
                .Select(x => new Select2Response
                {
                    Key = x.AcCostDrv,
                    Value = x.AcCostDrv
                })
                .ToList();
        }

        /// <summary>
        /// Same filter as the methods above. activeOnly adds its condition to the query before
        /// projection, and the result pairs each code with its name.
        /// </summary>
        public IEnumerable<LanreVex.WebApi.Contracts.v2.CostDrvLookupResponse> GetCostDrvWithNameLookupItems(string search = "", bool activeOnly = false)
        {
            IQueryable<LanreVex.WebApiDomain.Models.THeCostDrv> manager = _tHeCostDrvManager.GetFiltered(search, string.Empty);
            if (activeOnly)
                manager = manager.Where(x => x.AcStatus != "N");

            return manager
                .Select(x => new LanreVex.WebApi.Contracts.v2.CostDrvLookupResponse
                {
                    CostDrv = x.AcCostDrv,
                    Name = x.AcName
                })
                .ToList();
        }

    }
}
