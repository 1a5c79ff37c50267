/*
 * Data holder with a worker code, nullable start and end dates, and paired code and name strings.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class FHrCalendarOverlapCheck202
    {
        public string AcWorker { get; set; }
        /// <summary>
        /// Both integer ids are explicitly zero by default, the same as leaving them uninitialized.
        /// </summary>
        public int AnQId { get; set; } = 0;
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public int AnCalendarEntryTypeQId { get; set; } = 0;
        public string AcSetOf { get; set; }
        public string AcName { get; set; }
        public string AcET { get; set; }
        public string AcETName { get; set; }
        public string AcCalendarID { get; set; }
        public string AcCalendarName { get; set; }
    }
}
