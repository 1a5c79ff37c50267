/*
 * Declares an async call that takes a token string and returns a sequence of
 * PaDashboardReceivablesBuyers rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashReceivablesBuyersClient
    {
        Task<IEnumerable<PaDashboardReceivablesBuyers>> GetReceivablesAsync(string token);
    }
}
