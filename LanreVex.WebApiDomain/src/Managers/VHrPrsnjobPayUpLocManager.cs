/*
 * Searches the pay location rows by name.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrPrsnjobPayUpLocManager : BaseManager<VHrPrsnjobPayUpLoc>, IVHrPrsnjobPayUpLocManager
    {
        public VHrPrsnjobPayUpLocManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrPrsnjobPayUpLoc> Get(string search = "")
            => DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search));
    }
}
