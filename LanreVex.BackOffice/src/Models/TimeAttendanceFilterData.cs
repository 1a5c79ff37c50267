/*
 * Groups the dropdown data for time-attendance filters: employees, departments, work obligations
 * and employment statuses, the last held in EmploymentStatueses.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TimeAttendanceFilterData
    {
        public IEnumerable<EmployeeFilterData> Employees { get; set; }
        public IEnumerable<DepartmentFilterData> Departments { get; set; }
        public IEnumerable<WorkObligationFilterData> WorkObligations { get; set; }
        public IEnumerable<EmploymentStatusFilterData> EmploymentStatueses { get; set; }
    }
}
