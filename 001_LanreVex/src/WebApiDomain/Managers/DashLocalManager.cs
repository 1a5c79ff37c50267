/*
 * Returns every row of the local dashboard table, materialised into a list so the query runs at
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashLocalManager : BaseManager<TZeDashLocal>, IDashLocalManager
    {
        public DashLocalManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<TZeDashLocal> GetDashLocals()
        {
            return DbEntitySet.ToList();
        }
    }
}
