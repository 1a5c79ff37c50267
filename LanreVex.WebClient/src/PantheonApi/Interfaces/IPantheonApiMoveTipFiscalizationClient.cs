/*
 * Declares management of MoveTipFiscalization records tied to a move, covering listing, removal,
 * adding and update, each taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiMoveTipFiscalizationClient
    {
        /// <summary>
        /// Listing is keyed by the int moveQid.
        /// </summary>
        Task<List<MoveTipFiscalization>> GetMoveTipFiscalization(string token, int moveQid);
        Task<DeleteResponse> RemoveMoveTipFiscalization(string token, int id);
        /// <summary>
        /// Adding returns an int rather than the record.
        /// </summary>
        Task<int> AddMoveTipFiscalization(string token, MoveTipFiscalization data);
        Task<MoveTipFiscalization> UpdateMoveTipFiscalization(string token, MoveTipFiscalization data);
    }
}
