/*
 * Supplies the TaRequestModal dialog with worker and leader fields, the leader choices and chosen
 * leaders, and two employee lists.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TaRequestModal
    {
        public string Worker { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Leader { get; set; }
        public string WorkerContact { get; set; }
        /// <summary>
        /// SelectedLeaders holds several chosen leaders, while Leader is a single string.
        /// </summary>
        public List<string> SelectedLeaders { get; set; }
        public IEnumerable<VhrPrsnWorkerGroup> Leaders { get; set; }
        [System.Obsolete("All data needed for New request modal is provided by TaRequestModal model")]
        public TimeRecordsFilterData TimeRecordsFilterData { get; set; }
        /// <summary>
        /// AllEmployees and Employees are filled separately; nothing here makes one a subset of the
        /// other.
        /// </summary>
        public IEnumerable<EmployeeFilterData> AllEmployees { get; set; }
        public IEnumerable<EmployeeFilterData> Employees { get; set; }
    }
}
