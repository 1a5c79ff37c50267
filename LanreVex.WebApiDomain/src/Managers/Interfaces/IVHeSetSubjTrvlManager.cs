/*
 * Returns composable queries of VHeSetSubjTrvl rows, either by id or by search term. When the
 * search term is omitted, an empty string is passed.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSetSubjTrvlManager
    {
        IQueryable<VHeSetSubjTrvl> GetById(string id);

        IQueryable<VHeSetSubjTrvl> SearchSetSubjTrvlLookupItems(string searchTerm = "");
    }
}
