/*
 * Collects the option lists a vacation calculation filter offers, using dropdown types from the
 * FilterDropdownData namespace alongside types from this one.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalculateVacationFilterData
    {
        public List<EmployeeFilterData> Employees { get; set; }
        public List<DepartmentFilterData> Departments { get; set; }
        public List<WorkingPlaceFilterData> WorkingPlaces { get; set; }
        public List<string> CalculationCriteria { get; set; }
        /// <summary>
        /// Unlike the list members, this is a single int, so it reads 0 when not assigned.
        /// </summary>
        public int CalculationYear { get; set; }
        public List<VacationCalcTypeFilterData> CalculationType { get; set; }
        public List<SetCalendarAbsence> CalendarAbsenceTypes { get; set; }
        public List<EmploymentStatusFilterData> EmploymentStatuses { get; set; }
        /// <summary>
        /// Exposed as IEnumerable rather than List, so through this type callers can only enumerate
        /// it.
        /// </summary>
        public IEnumerable<ManualCriteria> ManualCriteria { get; set; }
    }
}
