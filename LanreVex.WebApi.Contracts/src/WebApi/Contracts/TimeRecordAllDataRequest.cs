/*
 * Bundles in one object the actual and planned time records, entry types, grid settings, footer
 * totals, the worker, leader rows, filter data and a restriction flag; TimeRecordDropdownData
 * carries the sources for dropdowns.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.Tables;

namespace LanreVex.WebApi.Contracts
{
    public class TimeRecordAllData
    {
        public IEnumerable<TimeRecordResponse> TimeRecords { get; set; }
        public IEnumerable<TimeRecordResponse> PlannedTimeRecords { get; set; }
        public IEnumerable<CalendarEntryType> EntryTypes { get; set; }
        public TableData GridSettings { get; set; }
        public TimeRecordTotal FooterData { get; set; }
        public PaEmployee Worker { get; set; }
        public IEnumerable<VhrPrsnWorkerGroup> Leaders { get; set; }
        public TimeRecordsFilterData FilterData { get; set; }
        public bool IsRestricted { get; set; }
    }
    /// <summary>
    /// Holds cost driver, department and entry type sequences; entry types also appear in
    /// TimeRecordAllData.EntryTypes.
    /// </summary>
    public class TimeRecordDropdownData
    {
        public IEnumerable<PaCostDrv> CostDrvs { get; set; }
        public IEnumerable<PaDepartment> Depts { get; set; }
        public IEnumerable<CalendarEntryType> Types { get; set; }
    }
}
