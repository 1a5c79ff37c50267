/*
 * Contract returning TPaSetDocTypePrCh rows as a paged result for a PagedRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypePrChManager
    {
        PagedResult<TPaSetDocTypePrCh> Get(PagedRequest data);
    }
}
