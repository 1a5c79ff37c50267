/*
 * Planned-time row for a worker and calendar id. Unlike TPACalendarWorkerQuery, its date fields
 * are non-nullable, so unset dates read as DateTime.MinValue.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TimePlannedQuery
    {
        public string AcWorker { get; set; }
        public string AcCalendarId { get; set; }
        public System.DateTime AdDate { get; set; }
        public System.DateTime AdDateStart { get; set; }
        public System.DateTime AdDateEnd { get; set; }
        public string acType2 { get; set; }
        public string acDept { get; set; }
        public string acWorkHourCode { get; set; }
    }
}
