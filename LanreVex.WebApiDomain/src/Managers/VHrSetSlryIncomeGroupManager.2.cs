/*
 * Returns salary income groups as a deferred query sorted by Acigroup and, when search text is
 * given, limited to groups whose Acigroup contains it; the caller decides when it runs.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetSlryIncomeGroupManager : BaseManager<VHrSetSlryIncomeGroup>, IVHrSetSlryIncomeGroupManager
    {
        public VHrSetSlryIncomeGroupManager(PantheonDbContext context) : base(context)
        { }
        public IQueryable<VHrSetSlryIncomeGroup> Get(string search = "")
        {
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.Acigroup.Contains(search)).OrderBy(x => x.Acigroup);
        }
    }
}
