/*
 * Searches VHrApprenticeTreineeYr rows by a search term and returns a composable IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrApprenticeTreineeYrV2Manager
    {
        IQueryable<VHrApprenticeTreineeYr> GetApprenticeTreineeYrs(string searchTerm);
    }
}
