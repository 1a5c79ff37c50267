/*
 * Declares one call that returns PaFiscDevice records as an unpaged list for the given token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiFiscalDeviceClient
    {
        Task<List<PaFiscDevice>> GetAllAsync(string token);
    }
}
