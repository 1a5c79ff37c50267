/*
 * Returns occupation rows as a deferred query, optionally narrowed by a substring of AcName.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetOccupSkpManager : BaseManager<VHrSetOccupSkp>, IVHrSetOccupSkpManager
    {
        public VHrSetOccupSkpManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrSetOccupSkp> Get(string search = "")
        {
            // The filter tests AcName but the sort uses AcOccup, so matches come back in AcOccup
            // order.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search)).OrderBy(o => o.AcOccup);
        }
    }
}
