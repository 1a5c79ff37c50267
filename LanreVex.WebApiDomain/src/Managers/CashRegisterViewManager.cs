/*
 * Looks up the AcKeyView of the first cash-register view row whose AcKey equals the given key, and
 * returns null when no row matches.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using Models;
    using WebApiDomain.Managers.Interfaces;

    public class CashRegisterViewManager : BaseManager<VHeCashReg>, ICashRegisterViewManager
    {
        public CashRegisterViewManager(PantheonDbContext context) : base(context)
        {
        }

        public string GetAcKeyView(string acKey)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey).Select(q => q.AcKeyView).FirstOrDefault();
        }
    }
}
