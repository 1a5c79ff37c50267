/*
 * Bundles the employment status, department and working place lists used to filter the employees
 * view; each list is null until filled.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class EmployeesFilterData
    {
        public List<EmploymentStatusFilterData> EmploymentStatuses { get; set; }

        public List<DepartmentFilterData> Departments { get; set; }

        public List<WorkingPlaceFilterData> WorkingPlaces { get; set; }
    }
}
