/*
 * Builds a THeSetItem query from a PaSetItemListRequest and leaves the IQueryable result open to
 * further composition.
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
