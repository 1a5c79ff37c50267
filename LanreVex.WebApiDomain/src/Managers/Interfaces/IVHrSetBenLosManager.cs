/*
 * Returns VHrSetBenLos rows as a composable query; the search text defaults to empty.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetBenLosManager
    {
        IQueryable<VHrSetBenLos> Get(string search = "");
    }
}
