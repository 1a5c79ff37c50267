/*
 * Returns the rows for one acKey. Every row shares that key, so the first descending sort has no
 * effect and the rows end up ordered by acLnkKey descending.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VDeLinkCashRegCashRegManager : BaseManager<VDeLinkCashRegCashReg>, IVDeLinkCashRegCashRegManager
    {
        public VDeLinkCashRegCashRegManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VDeLinkCashRegCashReg> GetByAcKey(string acKey)
        {
            return DbEntitySet.Where(x => x.acKey == acKey).OrderByDescending(x => x.acKey).ThenByDescending(x => x.acLnkKey);
        }
    }
}
