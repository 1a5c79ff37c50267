/*
 * Finds the THeSetFxrate row with the newest AdDate for a given bank and currency.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFxrateManager : BaseManager<THeSetFxrate>, ITHeSetFxrateManager
    {
        public THeSetFxrateManager(PantheonDbContext context) : base(context)
        { }

        THeSetFxrate ITHeSetFxrateManager.Get(string bank, string currency)
        {
            // Rows are filtered on both AcBank and AcCurrency, and the descending AdDate order
            // then picks the newest. The result is null when no row matches.
            return DbEntitySet.OrderByDescending(o => o.AdDate).FirstOrDefault(x => x.AcBank == bank && x.AcCurrency == currency);
        }
    }
}
