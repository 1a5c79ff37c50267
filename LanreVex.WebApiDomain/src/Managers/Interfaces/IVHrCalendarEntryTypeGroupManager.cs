/*
 * Reads VHrCalendarEntryTypeGroup data in three forms: a search query whose text defaults to
 * empty, a query per group, or a single record found by integer id or by entry type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrCalendarEntryTypeGroupManager
{
    IQueryable<VHrCalendarEntryTypeGroup> Get(string search = "");
    VHrCalendarEntryTypeGroup GetById(int id);
    VHrCalendarEntryTypeGroup GetByEntryType(string entryType);
    IQueryable<VHrCalendarEntryTypeGroup> GetByGroup(string group);
}
