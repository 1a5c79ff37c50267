/*
 * Returns professional education rows as a deferred, composable query, sorted by AcCode and, when
 * search text is given, limited to rows whose AcName contains it.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetProfEducManager : BaseManager<VHrSetProfEduc>, IVHrSetProfEducManager
    {
        public VHrSetProfEducManager(PantheonDbContext context) : base(context)
        { }
        public IQueryable<VHrSetProfEduc> Get(string search = "")
        {
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search)).OrderBy(x => x.AcCode);
        }
    }
}
