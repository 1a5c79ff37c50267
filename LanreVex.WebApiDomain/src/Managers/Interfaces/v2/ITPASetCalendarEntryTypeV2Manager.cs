/*
 * Provides a search-filtered query of TPASetCalendarEntryType rows for filter dropdowns.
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
