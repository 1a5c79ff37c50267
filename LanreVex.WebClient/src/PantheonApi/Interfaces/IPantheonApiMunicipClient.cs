/*
 * Declares municipality lookups, returning PaMunicip records filtered by search, fetched by string
 * id or by name, or listed in full.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiMunicipClient
    {
        Task<List<PaMunicip>> GetFilteredAsync(string token, string search);
        Task<PaMunicip> GetByIdAsync(string token, string id);
        /// <summary>
        /// Lookup by name returns a single record.
        /// </summary>
        Task<PaMunicip> GetByNameAsync(string token, string name);
        Task<List<PaMunicip>> GetAllAsync(string token);
    }
}
