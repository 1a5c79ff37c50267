/*
 * Reads calendar entry type groups: a text search ordered by name, single lookups by id or entry
 * type, and a list for one group.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrCalendarEntryTypeGroupManager : BaseManager<VHrCalendarEntryTypeGroup>, IVHrCalendarEntryTypeGroupManager
{
    public VHrCalendarEntryTypeGroupManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHrCalendarEntryTypeGroup> Get(string search = "")
    {
		// Matches case-insensitively by lower-casing both sides, as a substring of name, entry
		// type or group. Null columns are skipped, and an empty search, the default, returns all
		// rows. For example, "vac" matches the name "Vacation".
		return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || (x.AcName != null && x.AcName.ToLower().Contains(search.ToLower())) || (x.AcEntryType != null && x.AcEntryType.ToLower().Contains(search.ToLower())) || (x.AcGroup != null && x.AcGroup.ToLower().Contains(search.ToLower()))).OrderBy(o => o.AcName);
    }

    public VHrCalendarEntryTypeGroup? GetById(int id)
    {
        // Returns the row whose id matches, or null when none does.
        return DbEntitySet.FirstOrDefault(x => x.AnQid == id);
    }

    public VHrCalendarEntryTypeGroup? GetByEntryType(string entryType)
    {
        // Uses an exact, case-sensitive-as-written comparison with no ordering. If several rows
        // share the entry type, which one comes back is not fixed.
        return DbEntitySet.FirstOrDefault(x => x.AcEntryType == entryType);
    }

    public IQueryable<VHrCalendarEntryTypeGroup> GetByGroup(string group)
    {
        // Uses an exact match on the group, with the results ordered by name.
        return DbEntitySet.Where(x => x.AcGroup == group).OrderBy(o => o.AcName);
    }
}
