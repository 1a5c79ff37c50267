/*
 * Declares an async call that takes a token string and returns a sequence of supplier-obligation
 * dashboard rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashSupplierObligationsClient
    {
        Task<IEnumerable<PaDashboardSupplierObligations>> GetSupplierObligationsAsync(string token);
    }
}
