/*
 * Reads VHrSetPrsnStatus rows as an unfiltered query, and builds a list of employment-status
 * entries for a filter dropdown.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetPrsnStatusManager
    {
        IQueryable<VHrSetPrsnStatus> Get();

        List<FilterDropdownData.EmploymentStatusFilterData> GetFilterDropdownData();
    }
}
