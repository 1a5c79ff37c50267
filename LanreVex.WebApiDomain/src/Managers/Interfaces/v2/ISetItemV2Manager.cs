/*
 * Provides one composable query of THeSetItem rows driven by a PaSetItemListRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ISetItemV2Manager
    {
        IQueryable<THeSetItem> Get(PaSetItemListRequest data);
    }
}
