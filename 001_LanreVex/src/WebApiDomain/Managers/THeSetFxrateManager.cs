/*
 * Reads THeSetFxrate rows from the BaseManager entity set; its one lookup is callable only through
 * ITHeSetFxrateManager.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFxrateManager : BaseManager<THeSetFxrate>, ITHeSetFxrateManager
    {
        public THeSetFxrateManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeSetFxrate ITHeSetFxrateManager.Get(string bank, string currency)
        {
            // Ordering by AdDate descending makes the most recent matching row win; no match gives
            // null.
            return DbEntitySet
                .OrderByDescending(o => o.AdDate)
                .FirstOrDefault(x => x.AcBank == bank && x.AcCurrency == currency);
        }
    }
}
