/*
 * Serves cost driver lookups as Select2Response items, plain or active-only, and as
 * CostDrvLookupResponse items with names.
 */
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICostDrvV2Service
    {
        IEnumerable<Select2Response> GetCostDrvLookupItems(string search = "");
        IEnumerable<Select2Response> GetActiveCostDrvLookupItems(string search = "");
        /// <summary>
        /// Through this interface, omitted arguments are passed as an empty search and activeOnly
        /// false.
        /// </summary>
        IEnumerable<CostDrvLookupResponse> GetCostDrvWithNameLookupItems(string search = "", bool activeOnly = false);
    }
}
