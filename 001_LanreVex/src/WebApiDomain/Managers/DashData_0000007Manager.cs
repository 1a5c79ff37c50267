/*
 * Loads all ObligationStructures rows through the context passed to BaseManager; ToList runs the
 * query at once, so rows are read before GetObligationStructures returns.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000007Manager : BaseManager<DashData_0000007>, IDashData_0000007Manager
    {
        public DashData_0000007Manager(PantheonDbContext context) : base(context) { }

        public IEnumerable<DashData_0000007> GetObligationStructures()
        {
            return Context.ObligationStructures.ToList();
        }
    }
}
