/*
 * Bundles employment statuses and all employees for the employee creation form, as enumerable
 * sequences rather than lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class EmployeeCreateFilterData
    {
        public IEnumerable<EmploymentStatusFilterData> EmploymentStatuses { get; set; }

        public IEnumerable<EmployeeFilterData> AllEmployees { get; set; }
    }
}
