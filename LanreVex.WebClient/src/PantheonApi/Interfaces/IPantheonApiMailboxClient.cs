/*
 * Declares mailbox access, covering paged listing, lookup by int id, update, choosing a default
 * login, and importing mailboxes, with each call taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiMailboxClient
    {
        Task<PagedResult<PaMailbox>> GetMailboxes(string token, PagedRequest data);
        Task<PaMailbox> GetMailboxById(string token, int id);
        Task<bool> UpdateMailbox(string token, PaMailbox mailbox);
        /// <summary>
        /// The loginId is nullable, so null can be passed as the default login.
        /// </summary>
        Task<bool> SetDefaultMailboxLogin(string token, int mailboxId, int? loginId);
        /// <summary>
        /// The candidates depend on both the int inputType and the localization string.
        /// </summary>
        Task<List<ImportMailboxData>> GetImportMailboxes(string token, int inputType, string localization);
        Task<bool> ImportMailboxes(string token, ImportMailboxesRequest data);
    }
}
