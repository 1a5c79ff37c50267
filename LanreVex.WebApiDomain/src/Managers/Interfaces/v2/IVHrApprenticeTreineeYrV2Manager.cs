/*
 * Provides a search-term query over VHrApprenticeTreineeYr rows, with a term that has no default.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrApprenticeTreineeYrV2Manager
    {
        IQueryable<VHrApprenticeTreineeYr> GetApprenticeTreineeYrs(string searchTerm);
    }
}
