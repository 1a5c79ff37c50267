/*
 * Extends IBaseManager for VMnMailBox with a text search, a PaMailbox query driven by a v2
 * MailboxPagedRequest, and an asynchronous fetch of the previous or next record keyed by anQid.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVMailboxManager : IBaseManager<VMnMailBox>
    {
        IQueryable<VMnMailBox> GetFiltered(string search);

        IQueryable<PaMailbox> GetMailboxesV2(MailboxPagedRequest data);

        Task<VMnMailBox> GetNeighbourAsync(int anQid, bool isPrevious);
    }
}
