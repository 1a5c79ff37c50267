/*
 * Exposes travel order statuses as a query that callers can filter further.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderStatusManager
    {
        IQueryable<VHrSetTrvlStatus> GetStatuses();
    }
}
