/*
 * Hands back ReceivablesFromBuyers from the BaseManager context, wrapped in a task. No ToList is
 * called here, so any query behind it runs only when the caller enumerates the result.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000004Manager : BaseManager<DashData_0000004>, IDashData_0000004Manager
    {
        public DashData_0000004Manager(PantheonDbContext context) : base(context) { }

        public async Task<IEnumerable<DashData_0000004>> GetReceivables()
        {
            return Context.ReceivablesFromBuyers;
        }
    }
}
