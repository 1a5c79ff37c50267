/*
 * Finds the highest AnKmcounterAfter among the items of all travel orders whose AcCarRegNo matches
 * the given vehicle, and returns it wrapped in a new KmCounterAfter.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDisanceCounterAfterManager : ITravelOrderDisanceCounterAfterManager
    {
        private  PantheonDbContext _pantheonDbContext;
        public TravelOrderDisanceCounterAfterManager(PantheonDbContext context)
        {
            _pantheonDbContext = context;
        }

        public KmCounterAfter Get(string vehicle)
        {
            var kmCounterAfter = new KmCounterAfter();
            // The match is exact equality on AcCarRegNo, and the maximum is taken over items from
            // every matching order together.
            kmCounterAfter.MaxStevecKM = _pantheonDbContext.THrTrvls.Include(t => t.THrTrvlItems)
              .Where(t => t.AcCarRegNo == vehicle)
              .SelectMany(t => t.THrTrvlItems)
              .Max(i => i.AnKmcounterAfter);
            return kmCounterAfter;
        }
    }
}
