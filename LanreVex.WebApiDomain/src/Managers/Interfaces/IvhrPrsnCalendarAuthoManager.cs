/*
 * Reads VHrPrsnCalendarAutho data: the raw query, a sequence returned by GetWorkersForVacation,
 * and filter-dropdown employee data. For the dropdown data, worker defaults to null and setAvatar
 * defaults to false.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IvhrPrsnCalendarAuthoManager
{
    List<WebApi.Contracts.FilterDropdownData.EmployeeFilterData> GetFilteredWorkers(string worker = null, bool setAvatar = false);
    IEnumerable<VHrPrsnCalendarAutho> GetWorkersForVacation();
    IQueryable<VHrPrsnCalendarAutho> Get();
}
