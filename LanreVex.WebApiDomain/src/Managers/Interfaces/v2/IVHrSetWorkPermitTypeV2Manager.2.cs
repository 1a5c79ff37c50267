/*
 * Queries VHrSetWorkPermitType rows by type and by a search term, returned as an IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrSetWorkPermitTypeV2Manager
    {
        IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type, string searchTerm);
    }
}
