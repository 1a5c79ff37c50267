/*
 * Loads all ReceivableStructures rows through the context passed to BaseManager; ToList runs the
 * query at once, so rows are read before GetReceivableStructures returns.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000006Manager : BaseManager<DashData_0000006>, IDashData_0000006Manager
    {
        public DashData_0000006Manager(PantheonDbContext context) : base(context) { }
        public IEnumerable<DashData_0000006> GetReceivableStructures()
        {
            return Context.ReceivableStructures.ToList();
        }
    }
}
