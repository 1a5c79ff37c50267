/*
 * Declares mailbox login management, listing, adding, updating and deleting PaMailboxLogin
 * records, with each call taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiLoginsClient
    {
        Task<List<PaMailboxLogin>> GetLogins(string token);
        /// <summary>
        /// Adding returns a nullable int, so callers must handle a null result.
        /// </summary>
        Task<int?> AddMailboxLogin(string token, PaMailboxLogin model);
        Task<bool> UpdateMailboxLogin(string token, PaMailboxLogin model);
        /// <summary>
        /// Deletion is keyed by the int AnQid.
        /// </summary>
        Task<bool> DeleteMailboxLogin(string token, int AnQid);
    }
}
