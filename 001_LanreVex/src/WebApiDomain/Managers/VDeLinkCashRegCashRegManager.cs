/*
 * Builds a query for the link rows whose acKey equals the given key. Every returned row shares
 * that key, so the first sort never separates rows and the order falls to acLnkKey descending.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Models;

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
