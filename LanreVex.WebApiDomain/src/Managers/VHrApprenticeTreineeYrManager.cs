/*
 * Reads the apprentice/trainee year view, either as a search or as the single row for a given
 * year.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrApprenticeTreineeYrManager : BaseManager<VHrApprenticeTreineeYr>, IVHrApprenticeTreineeYrManager
{
    public VHrApprenticeTreineeYrManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrApprenticeTreineeYr> GetApprenticeTreineeYrs(string searchTerm)
    {
		// The predicate depends only on the argument, not on the row. A null or empty term returns
		// every row, and any other term returns none.
		return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm));
    }

    public VHrApprenticeTreineeYr? GetByTreineeYr(int traineeYr)
    {
        // Returns the first row for that year, or null. There is no ordering, so with duplicate
        // years the row picked is not fixed.
        return DbEntitySet.Where(x => x.AnTreineeYr == traineeYr).FirstOrDefault();
    }
}
