/*
 * Declares an async call that takes a token string and returns a sequence of obligation-structure
 * dashboard rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDashObligationStructuresClient
    {
        Task<IEnumerable<PaDashboardObligationStructures>> GetObligationStructuresAsync(string token);
    }
}
