/*
 * Contract for TMnMailbox records: two paged listing variants returning IQueryable results,
 * search, single read and update, default-login assignment and async neighbour lookup.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IMailboxManager
{
    IQueryable<TMnMailbox> GetMailboxes(PagedRequest data);
    IQueryable<TMnMailbox> GetMailboxesV2(MailboxPagedRequest data);
    TMnMailbox GetMailboxById(int id);
    TMnMailbox Update(TMnMailbox model);
    /// <summary>
    /// The login id is nullable, so callers may pass null; the outcome comes back as a bool.
    /// </summary>
    bool SetDefaultMailboxLogin(int MailboxId, int? LoginId);
    IQueryable<TMnMailbox> GetFiltered(string search);
    Task<TMnMailbox> GetNeighbourAsync(int anQid, bool isPrevious);
}
