/*
 * Gives VHrPrsnCalendarAutho data in three shapes: a built List of EmployeeFilterData, an
 * IEnumerable for vacation use, and an open IQueryable for further composition.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IvhrPrsnCalendarAuthoManager
    {
        List<EmployeeFilterData> GetFilteredWorkers(string worker = null, bool setAvatar = false);

        IEnumerable<VHrPrsnCalendarAutho> GetWorkersForVacation();

        IQueryable<VHrPrsnCalendarAutho> Get();
    }
}
