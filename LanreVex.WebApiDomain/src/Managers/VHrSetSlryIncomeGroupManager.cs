/*
 * Returns salary income groups as a deferred query, optionally narrowed by a substring of Acigroup
 * and sorted by that same column.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetSlryIncomeGroupManager : BaseManager<VHrSetSlryIncomeGroup>, IVHrSetSlryIncomeGroupManager
    {
        public VHrSetSlryIncomeGroupManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrSetSlryIncomeGroup> Get(string search = "")
        {
            // A null or empty search returns every group.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.Acigroup.Contains(search))
                .OrderBy(x => x.Acigroup);
        }
    }
}
