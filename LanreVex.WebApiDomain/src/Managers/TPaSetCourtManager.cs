/*
 * Searches courts by name with an optional filter that ignores case.
 */
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetCourtManager : BaseManager<LanreVex.WebApiDomain.Models.TPaSetCourt>, LanreVex.WebApiDomain.Managers.Interfaces.ITPaSetCourtManager
    {
        public TPaSetCourtManager(LanreVex.WebApiDomain.Models.PantheonDbContext context) : base(context)
        {
        }

        public System.Linq.IQueryable<LanreVex.WebApiDomain.Models.TPaSetCourt> GetCourts(string searchTerm)
        {
            // A null or empty searchTerm returns every court. Otherwise both sides are
            // lower-cased, so "Dist" matches "District".
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()));
        }
    }
}
