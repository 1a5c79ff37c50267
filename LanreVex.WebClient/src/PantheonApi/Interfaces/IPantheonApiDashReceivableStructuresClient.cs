/*
 * Declares an async call that takes a token string and returns a sequence of receivable-structure
 * dashboard rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashReceivableStructuresClient
    {
        Task<IEnumerable<PaDashboardReceivableStructures>> GetReceivableStructuresAsync(string token);
    }
}
