/*
 * Returns VHrSetOccupSkp rows as a composable query; the search text defaults to empty.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetOccupSkpManager
    {
        IQueryable<VHrSetOccupSkp> Get(string search = "");
    }
}
