/*
 * Declares paged mailbox listing, reading and updating by id, and setting a mailbox's default
 * login.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IMailboxManager
    {
        PagedResult<TMnMailbox> GetMailboxes(PagedRequest data);

        TMnMailbox GetMailboxById(int id);

        TMnMailbox Update(TMnMailbox model);

        /// <summary>
        /// LoginId is nullable, and the bool reports the outcome.
        /// </summary>
        bool SetDefaultMailboxLogin(int MailboxId, int? LoginId);
    }
}
