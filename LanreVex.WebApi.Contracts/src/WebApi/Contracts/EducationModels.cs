/*
 * Groups education-related contracts: option lists for filters, a paged request carrying chosen
 * filters, and small records for education types, employee calendar rows and calendar absence
 * sets.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EducationFilterData
    {
        public IEnumerable<string> Performers { get; set; }
        public IEnumerable<string> Educations { get; set; }
        public IEnumerable<EducationTypeFilterData> EducationTypes { get; set; }
        /// <summary>
        /// Workers and Leaders are concrete lists of EmployeeFilterData, while the other option
        /// sets are plain sequences.
        /// </summary>
        public List<EmployeeFilterData> Workers { get; set; }
        public List<EmployeeFilterData> Leaders { get; set; }
        public string SelectedLeader { get; set; }
    }


    /// <summary>
    /// Extends PagedRequest with a nullable date range and string list filters, any of which may be
    /// null when not sent.
    /// </summary>
    public class EducationPagedRequest : PagedRequest
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        public List<string> SelectedWorkers { get; set; }
        public List<string> SelectedTypes { get; set; }
        public List<string> Performers { get; set; }
        public List<string> Names { get; set; }
    }

    public class EducationTypeFilterData
    {
        public string EducationType { get; set; }
        public string EducationTypeName { get; set; }
    }

    public class PaEmployeeCalendarData
    {
        public int Id { get; set; }
        public string Worker { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Active is kept as a string rather than a bool.
        /// </summary>
        public string Active { get; set; }
    }

    public class SetCalendarAbsence
    {
        public string SetOf { get; set; }
        public string Name { get; set; }
    }
}
