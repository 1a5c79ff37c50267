/*
 * Bundles the document type, employee, department, status and Vehicle lists for filtering travel
 * orders; each list stays null until the filling code sets it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class TravelOrdersFilterData
    {
        public List<DocTypeFilterData> DocTypes { get; set; }

        public List<EmployeeFilterData> Employees { get; set; }

        public List<DepartmentFilterData> Departments { get; set; }

        public List<TravelOrderStatusFilterData> Statuses { get; set; }

        public List<Vehicle> Vehicles { get; set; }
    }
}
