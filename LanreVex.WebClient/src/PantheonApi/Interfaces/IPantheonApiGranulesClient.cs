/*
 * Declares granule access: a list of PaGranule records fetched by user id, and an update call that
 * returns a bool.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiGranulesClient
    {
        /// <summary>
        /// Despite the name, the key is an int userId and the result is a list.
        /// </summary>
        Task<List<PaGranule>> GetByIdAsync(string token, int userId);
        /// <summary>
        /// The skipTimeCheck parameter defaults to false, so callers who omit it leave the time
        /// check in effect.
        /// </summary>
        Task<bool> UpdateGranules(string token, bool skipTimeCheck = false);
    }
}
