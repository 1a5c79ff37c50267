/*
 * Gathers worker details and lookup data for a time-record dialog. FullName is stored separately
 * and is not computed from Firstname and Lastname. The two leader lists hold different element
 * types, ThrPrsnWorkerGroup and VhrPrsnWorkerGroup.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.BackOffice.Models
{
    public class TimeRecordModalViewModel
    {
        public string Worker { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Department { get; set; }
        public string FullName { get; set; }
        public IEnumerable<ThrPrsnWorkerGroup> LeadersModal { get; set; }
        public IEnumerable<VhrPrsnWorkerGroup> Leaders { get; set; }
        public TimeRecordsFilterData TimeRecordsFilterData { get; set; }
        public List<EmployeeFilterData> Employees { get; set; }
    }
}
