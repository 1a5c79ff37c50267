/*
 * Provides two reads: a composable query of VHrSetPrsnStatus rows, and a list of
 * EmploymentStatusFilterData that is already materialized for filter dropdowns.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetPrsnStatusManager
{
    IQueryable<VHrSetPrsnStatus> Get();
    List<WebApi.Contracts.FilterDropdownData.EmploymentStatusFilterData> GetFilterDropdownData();
}
