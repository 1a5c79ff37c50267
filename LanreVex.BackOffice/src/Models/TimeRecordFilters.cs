/*
 * Lists the departments, work obligations and cost drivers offered as time-record filter choices.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TimeRecordFilters
    {
        public List<DepartmentFilterData> Departments { get; set; }
        public List<WorkObligationFilterData> WorkObligations { get; set; }
        public List<CostDriversFilterData> CostDrivers { get; set; }
    }
}
