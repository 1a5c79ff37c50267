/*
 * Exposes education records as a query filtered to one AnQid and left unexecuted, so callers can
 * add paging or projection.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrPrsnEducV2Manager : BaseManager<VHrPrsnEduc>, IVHrPrsnEducV2Manager
    {
        public VHrPrsnEducV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrPrsnEduc> GetEducationById(int qid)
        {
            var query = DbEntitySet.Where(x => x.AnQid == qid);
            return query;
        }
    }
}
