/*
 * Builds a VHrSetBenLos query, optionally narrowed by name and sorted by AcBeneLos, that callers
 * can extend.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrSetBenLosManager : BaseManager<VHrSetBenLos>, IVHrSetBenLosManager
{
    public VHrSetBenLosManager(PantheonDbContext context)
        : base(context)
    {
    }

    public IQueryable<VHrSetBenLos> Get(string search = "")
    {
        // A null or empty search matches every row; otherwise AcName must contain it, so "ab"
        // matches "Tab".
        return DbEntitySet
            .Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search))
            .OrderBy(x => x.AcBeneLos);
    }
}
