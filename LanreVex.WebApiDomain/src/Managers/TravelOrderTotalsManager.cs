/*
 * Looks up the primary-currency value row for a single travel order key through the base manager's
 * entity set, and returns null when no row has that key.
 */
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderTotalsManager : BaseManager<VHrTrvlValueFormPrimCurrency>, ITravelOrderTotalsManager
    {
        public TravelOrderTotalsManager(PantheonDbContext context) : base(context)
        {
        }

        public VHrTrvlValueFormPrimCurrency Get(string acKey)
        {
            return DbEntitySet.Where(x => x.AcKey == acKey).FirstOrDefault();
        }
    }
}
