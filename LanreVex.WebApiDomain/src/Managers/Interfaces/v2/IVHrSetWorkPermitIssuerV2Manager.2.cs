/*
 * Searches VHrSetWorkPermitIssuer rows by a search term and returns a composable IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrSetWorkPermitIssuerV2Manager
    {
        IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers(string searchTerm);
    }
}
