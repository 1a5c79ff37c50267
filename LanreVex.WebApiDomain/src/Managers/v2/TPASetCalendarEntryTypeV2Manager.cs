/*
 * Builds an unexecuted query of calendar entry types that have a set value and type "0", "2" or
 * "6". A null or empty search keeps all of them; otherwise names must contain the search, ignoring
 * case.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class TPASetCalendarEntryTypeV2Manager : BaseManager<TPASetCalendarEntryType>, ITPASetCalendarEntryTypeV2Manager
{
    public TPASetCalendarEntryTypeV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<TPASetCalendarEntryType> GetFilterDropdownData(string search)
    {
        return DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcSetOf) 
                                      && (q.AcType == "6" || q.AcType == "0" || q.AcType == "2")
                                      && (string.IsNullOrEmpty(search) || q.AcName.ToLower().Contains(search.ToLower())));
    }
}
