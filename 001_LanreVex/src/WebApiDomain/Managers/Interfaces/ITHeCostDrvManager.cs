/*
 * Declares one THeCostDrv query narrowed by search text and a dept value.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeCostDrvManager
    {
        IQueryable<THeCostDrv> GetFiltered(
            string search,
            string dept);
    }
}
