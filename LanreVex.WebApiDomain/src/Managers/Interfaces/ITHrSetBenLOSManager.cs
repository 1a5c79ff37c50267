/*
 * Exposes THrSetBenLOS rows as a query callers can filter further.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetBenLOSManager
    {
        IQueryable<THrSetBenLOS> Get();
    }
}
