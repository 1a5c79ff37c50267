/*
 * Returns a composable IQueryable of TPASetCalendarEntryType rows for a search string, for use in
 * filter dropdowns.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITPASetCalendarEntryTypeV2Manager
    {
        IQueryable<TPASetCalendarEntryType> GetFilterDropdownData(string search);
    }
}
