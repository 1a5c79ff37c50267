/*
 * Calendar result made of five sequences: absences, orders, workers, work shifts and fixed assets,
 * each typed by its own contract.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class OrderCalendarResponse
    {
        public IEnumerable<TimeRecordResponse> Absences { get; set; }

        public IEnumerable<PaOrder> Orders { get; set; }

        public IEnumerable<PaEmployee> Workers { get; set; }

        public IEnumerable<WorkShift> WorkShifts { get; set; }

        public IEnumerable<FixedAsset> FixedAssets { get; set; }
    }
}
