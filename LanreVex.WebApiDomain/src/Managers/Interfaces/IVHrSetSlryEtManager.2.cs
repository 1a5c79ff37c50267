/*
 * Builds LookupItemResponse lookups, and returns a VHrSetSlryEt query that is optionally filtered
 * by acEtStart, which defaults to null.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetSlryEtManager
    {
        IEnumerable<LookupItemResponse> GetLookups();
        IQueryable<VHrSetSlryEt> GetFiltered(string? acEtStart = null);
    }
}
