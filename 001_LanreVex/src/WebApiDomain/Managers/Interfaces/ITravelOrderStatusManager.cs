/*
 * Contract for reading travel order statuses, either as a composable query or as a ready list for
 * filter dropdowns.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderStatusManager
    {
        IQueryable<VHrSetTrvlStatus> GetStatuses();

        List<TravelOrderStatusFilterData> GetFilterDropdownData();
    }
}
