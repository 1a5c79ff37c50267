/*
 * Declares the asynchronous filtered search and lookup calls over PaCostDrv items, each taking a
 * token string first.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCostDrvClient
    {
        Task<List<PaCostDrv>> GetFilteredAsync(string token, SearchCostDrvRequest model);
        /// <summary>
        /// Takes only the token, with no search text.
        /// </summary>
        Task<IEnumerable<Select2Response>> GetLookupItemsAsync(string token);
        Task<List<CostDrvLookupItem>> Lookup(string token, string search);
    }
}
