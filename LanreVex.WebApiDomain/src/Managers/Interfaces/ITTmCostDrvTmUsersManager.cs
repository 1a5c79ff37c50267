/*
 * Adds and updates worker lists for one cost driver, both as string lists. Add returns a List and
 * UpdateWorkers returns a deferred IQueryable of strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITTmCostDrvTmUsersManager
    {
        List<string> Add(List<string> users, string costDrv);
        IQueryable<string> UpdateWorkers(List<string> users, string costDrv);
    }
}
