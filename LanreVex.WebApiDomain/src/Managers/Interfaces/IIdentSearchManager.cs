/*
 * Declares deferred VHeSetItem queries: all rows, and the rows matching a paged search request.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IIdentSearchManager
    {
        IQueryable<VHeSetItem> Get();
        IQueryable<VHeSetItem> Search(IdentSearchPagedRequest request);
    }
}
