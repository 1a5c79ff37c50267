/*
 * Queries document advance rows by AcWhereKey, either all of them or only those with AcType "G".
 * The ordered variants sort by AcKey, and each method is reachable only through
 * IVHeViewDocAdvanceManager.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeViewDocAdvanceManager : GDPRManager<VHeViewDocAdvance>, IVHeViewDocAdvanceManager
    {
        public VHeViewDocAdvanceManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetByAcWhereKey(string acKey)
        {
            return DbEntitySet.Where(x => x.AcWhereKey == acKey).OrderBy(o => o.AcKey);
        }

        IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetAdvancePaymentCancelByAcKey(string acKey)
        {
            return DbEntitySet.Where(x => x.AcWhereKey == acKey && x.AcType == "G").OrderBy(o => o.AcKey);
        }

        IQueryable<VHeViewDocAdvance> IVHeViewDocAdvanceManager.GetAllByAcWhereKey(string acWhereKey)
        {
            // Unlike GetByAcWhereKey, this applies no ordering, so row order is whatever the
            // database returns.
            return DbEntitySet.Where(x => x.AcWhereKey == acWhereKey);
        }
    }
}
