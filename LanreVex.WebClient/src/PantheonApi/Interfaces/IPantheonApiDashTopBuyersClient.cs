/*
 * Declares an async call that takes a token string and returns a sequence of PaDashboardTopBuyers
 * rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashTopBuyersClient
    {
        Task<IEnumerable<PaDashboardTopBuyers>> GetTopBuyersAsync(string token);
    }
}
