/*
 * Exposes professional-education rows as a query narrowed by a substring of AcName and ordered by
 * AcCode.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetProfEducManager : BaseManager<VHrSetProfEduc>, IVHrSetProfEducManager
    {
        public VHrSetProfEducManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrSetProfEduc> Get(string search = "")
        {
            // A null or empty search skips the filter, and the query runs only when the caller
            // enumerates it.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search))
                .OrderBy(x => x.AcCode);
        }
    }
}
