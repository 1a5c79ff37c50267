/*
 * Shapes the option lists for filter dropdowns: each leaf FilterData class holds a name, and a few
 * also hold a code or extra fields, while the container classes gather several lists of these for
 * one screen. No list is created by default, so each stays null until set. The containers share
 * leaf types such as EmployeeFilterData and DepartmentFilterData.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class DocTypeFilterData
    {
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public string DocName { get; set; }
    }

    public class CostDriversFilterData
    {
        public string Name { get; set; }
    }

    public class EmployeesFilterData
    {
        public List<EmploymentStatusFilterData> EmploymentStatuses { get; set; }
        public List<DepartmentFilterData> Departments { get; set; }
        public List<WorkingPlaceFilterData> WorkingPlaces { get; set; }
        public List<EmployeeFilterData> Employees { get; set; }
    }

    public class TimeRecordsFilterData
    {
        /// <summary>
        /// Same element type as Employees; this class does not relate the two lists.
        /// </summary>
        public List<EmployeeFilterData> PermissionEmployees { get; set; }
        public List<EmployeeFilterData> Employees { get; set; }
        public List<DepartmentFilterData> Departments { get; set; }
        public List<EmploymentStatusFilterData> EmploymentStatueses { get; set; }
        public List<WorkObligationFilterData> WorkObligations { get; set; }
        public List<CostDriversFilterData> CostDrivers { get; set; }
    }

    public class WorkingPlaceFilterData
    {
        public string Name { get; set; }
    }

    public class WorkObligationFilterData
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }

    public class EmploymentStatusFilterData
    {
        public string Name { get; set; }
    }

    public class DepartmentFilterData
    {
        public string Name { get; set; }
    }

    public class EmployeeFilterData
    {
        public string WorkerName { get; set; }
        public string WorkerCode { get; set; }
        /// <summary>
        /// Both a profile picture and an avatar string are carried, and this class does not choose
        /// between them.
        /// </summary>
        public string ProfilePicture { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// Active is a string rather than a bool, so its allowed values are set by whoever fills
        /// it.
        /// </summary>
        public string Active { get; set; }
    }

    public class TravelOrderStatusFilterData
    {
        public string VerifyStatusName { get; set; }
    }

    public class TravelOrdersFilterData
    {
        public List<DocTypeFilterData> DocTypes { get; set; }
        public List<EmployeeFilterData> Employees { get; set; }
        public List<DepartmentFilterData> Departments { get; set; }
        public List<TravelOrderStatusFilterData> Statuses{ get; set; }
        public List<Vehicle> Vehicles { get; set; }
        
    }
}
