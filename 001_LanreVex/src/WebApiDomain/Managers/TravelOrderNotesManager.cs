/*
 * Exposes the travel-order notes table as a query ordered by AnId ascending; the query is deferred
 * and runs only when the caller enumerates it.
 */
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderNotesManager : BaseManager<tHRSetTrvlNotes>, ITravelOrderNotesManager
    {
        public TravelOrderNotesManager(PantheonDbContext context) : base(context) { }

        public IQueryable<tHRSetTrvlNotes> Get()
        {
            return DbEntitySet.OrderBy(o => o.AnId);
        }
    }
}
