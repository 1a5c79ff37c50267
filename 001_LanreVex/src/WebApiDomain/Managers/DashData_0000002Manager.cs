/*
 * Loads every TopBuyers row into a list through the context passed to BaseManager. GetAllBuyers is
 * marked async but has no await, so it runs the query synchronously and returns a completed task.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashData_0000002Manager : BaseManager<DashData_0000002>, IDashData_0000002Manager
    {
        public DashData_0000002Manager(PantheonDbContext context) : base(context) { }

        public async Task<IEnumerable<DashData_0000002>> GetAllBuyers()
        {
            return Context.TopBuyers.ToList();
        }
    }
}
