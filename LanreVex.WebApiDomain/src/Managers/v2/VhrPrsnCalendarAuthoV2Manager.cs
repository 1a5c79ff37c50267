/*
 * Queries the calendar authorization view through GDPRManager, keeping only rows with a non-empty
 * worker code, ordered by AcName. GetFilteredWorkers matches the search against code, name or
 * surname, ignoring case. GetAllAuthorizedWorkers returns every such row.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class VhrPrsnCalendarAuthoV2Manager : GDPRManager<VHrPrsnCalendarAutho>, IVhrPrsnCalendarAuthoV2Manager
{
    public VhrPrsnCalendarAuthoV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrPrsnCalendarAutho> GetFilteredWorkers(string search)
    {
        // Take runs after the ordering, so at most the first 50 matches by AcName are returned.
        return DbEntitySet
            .Where(x => (string.IsNullOrEmpty(search) || 
                        x.AcWorker.ToLower().Contains(search.ToLower()) || 
                        x.AcName.ToLower().Contains(search.ToLower()) || 
                        x.AcSurname.ToLower().Contains(search.ToLower())) 
                        && !string.IsNullOrEmpty(x.AcWorker))
            .OrderBy(x => x.AcName)
            .Take(50); 
    }

    public IQueryable<VHrPrsnCalendarAutho> GetAllAuthorizedWorkers()
    {
        return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcWorker))
                .OrderBy(x => x.AcName); 
    }
}
