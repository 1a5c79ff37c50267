/*
 * Holds one calendar approval record as settable properties with no logic; the WorkHours import
 * supplies the TimeSpanDto type used for Hours.
 */
using LanreVex.WebApi.Contracts.WorkHours;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarApprove
    {
        public int AnQId { get; set; }
        public string Worker { get; set; }
        public string Leader { get; set; }
        public string TypeOfRequest { get; set; }
        public string AbsenceType { get; set; }
        /// <summary>
        /// All three timestamps are nullable, so a record can leave its range or request time
        /// unset.
        /// </summary>
        public DateTime? DateTimeFrom { get; set; }
        public DateTime? DateTimeTo { get; set; }
        public string WorkerComment { get; set; }
        public string LeaderComment { get; set; }
        public string Status { get; set; }
        public DateTime? RequestDateTime { get; set; }
        /// <summary>
        /// There is no initializer, so this list is null until assigned.
        /// </summary>
        public List<string> SelectedLeaders { get; set; }
        public TimeSpanDto Hours { get; set; }
        public int? OvertimeReason { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
    }
}
