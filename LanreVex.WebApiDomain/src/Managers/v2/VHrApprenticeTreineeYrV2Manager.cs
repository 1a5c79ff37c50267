/*
 * Returns an unexecuted query of apprentice/trainee year rows whose name contains the search term,
 * ignoring case, or every row when the term is null or empty.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class VHrApprenticeTreineeYrV2Manager : BaseManager<VHrApprenticeTreineeYr>, IVHrApprenticeTreineeYrV2Manager
{
    public VHrApprenticeTreineeYrV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrApprenticeTreineeYr> GetApprenticeTreineeYrs(string searchTerm)
    {
        return DbEntitySet
            .Where(x =>string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower()));
    }
}
