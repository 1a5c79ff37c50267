/*
 * Returns every TZeDashLocal row from the context's set, loaded into a list so the query runs
 * immediately.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DashLocalManager : BaseManager<TZeDashLocal>, IDashLocalManager
    {
        public DashLocalManager(PantheonDbContext context)
            : base(context) { }

        #region IDashLocalManager members

        public IEnumerable<TZeDashLocal> GetDashLocals()
        {
            return DbEntitySet.ToList();
        }
        #endregion
        
    }
}
