/*
 * Bundles the dropdown lists for filtering time records. Three lists share EmployeeFilterData
 * (PermissionEmployees, Employees, AllEmployees), so the same entry shape can appear in each with
 * different contents; all lists start null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class TimeRecordsFilterData
    {
        public List<EmployeeFilterData> PermissionEmployees { get; set; }

        public List<EmployeeFilterData> Employees { get; set; }

        public List<DepartmentFilterData> Departments { get; set; }

        public List<EmploymentStatusFilterData> EmploymentStatueses { get; set; }

        public List<WorkObligationFilterData> WorkObligations { get; set; }

        public List<CostDriversFilterData> CostDrivers { get; set; }

        public List<EmployeeFilterData> AllEmployees { get; set; }
    }
}
