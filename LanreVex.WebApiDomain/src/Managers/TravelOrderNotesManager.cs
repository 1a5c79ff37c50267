/*
 * Lists travel order note entries whose name contains the search term, or all entries when the
 * term is empty, ordered by id. The query is returned unexecuted for the caller to run.
 */
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderNotesManager : BaseManager<tHRSetTrvlNotes>, ITravelOrderNotesManager
    {
        public TravelOrderNotesManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<tHRSetTrvlNotes> Get(string searchTerm)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.Contains(searchTerm))
                .OrderBy(o => o.AnId);
        }
    }
}
