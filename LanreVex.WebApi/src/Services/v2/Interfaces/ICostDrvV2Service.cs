/*
 * Declares three CostDrv lookups, each with a search string that defaults to empty; only the name
 * variant adds an activeOnly flag, which defaults to false.
 */
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICostDrvV2Service
    {
        public IEnumerable<Select2Response> GetCostDrvLookupItems(string search = "");

        public IEnumerable<Select2Response> GetActiveCostDrvLookupItems(string search = "");

        public IEnumerable<CostDrvLookupResponse> GetCostDrvWithNameLookupItems(string search = "", bool activeOnly = false);
    }
}
