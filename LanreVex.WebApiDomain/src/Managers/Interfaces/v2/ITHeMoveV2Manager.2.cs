/*
 * Provides THeMove access through an open query, a query filtered by a request, one record by
 * acKey, and the neighbouring key within a docType.
 */
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHeMoveV2Manager
    {
        IQueryable<THeMove> Get();

        IQueryable<THeMove> Get(TheMoveListRequest data);

        THeMove Get(string acKey);

        string GetNeighbour(string acKey, string docType, bool isPrevious);
    }
}
