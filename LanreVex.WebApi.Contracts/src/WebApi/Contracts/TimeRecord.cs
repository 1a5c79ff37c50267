using LanreVex.WebApi.Contracts.WorkHours;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Working-time or absence entry. The date setters rebuild the value from its components, which
    /// drops the sub-second part and keeps Kind. For example, 08:30:15.742 is stored as 08:30:15.
    /// </summary>
    public class TimeRecord
    {
        private DateTime? _dateStart;
        private DateTime? _dateEnd;

        public int AnId { get; set; }
        public DateTime? DateStart
        {
            get { return _dateStart; }
            set {
                // Null is stored as null rather than being rebuilt.
                if (value != null)
                {
                    _dateStart = new DateTime(
                      value.Value.Year,
                      value.Value.Month,
                      value.Value.Day,
                      value.Value.Hour,
                      value.Value.Minute,
                      value.Value.Second,
                      value.Value.Kind);
                }
                else
                {
                    _dateStart = null;
                }
            }
        }
        public DateTime? DateEnd
        {
            get { return _dateEnd; }
            set {
                if (value != null)
                {
                    _dateEnd = new DateTime(
                        value.Value.Year,
                        value.Value.Month,
                        value.Value.Day,
                        value.Value.Hour,
                        value.Value.Minute,
                        value.Value.Second,
                        value.Value.Kind);
                }
                else
                {
                    _dateEnd = null;
                }
            }
        }
        public string Type { get; set; }
        public string TypeName { get; set; }
        public string Department { get; set; }
        public int AnQId { get; set; }
        public bool IsHoliday { get; set; }
        public string ColorText { get; set; }
        public string ColorBackground { get; set; }
        public bool Finished { get; set; }
        public string Icon { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// TimeStart and TimeEnd are separate from DateStart and DateEnd and are not derived from
        /// them here.
        /// </summary>
        public TimeSpan TimeStart { get; set; }
        public TimeSpan TimeEnd { get; set; }
        public bool SaveManualRecord { get; set; }
        public DateTime? Date { get; set; }
        public string Worker { get; set; }

        public bool IsAbsence { get; set; }
        public bool WorkingSaturday { get; set; }
        public bool WorkingSunday { get; set; }
        public bool DayOff { get; set; }
        public string Operation { get; set; }
        public IEnumerable<string> Workers { get; set; }
        public string CalendarId { get; set; }
        public string CostDrv { get; set; }
        public string Status { get; set; }
        public string Location { get; set; }
    }
    /// <summary>
    /// Entry-type limits per group. The int members are presumably minute counts, but this is not
    /// proven here. MaxPauses is nullable for "no limit set".
    /// </summary>
    public class TimeRecordEntryTypeGroup
    {
        public string EntryType { get; set; }
        public string Group { get; set; }
        
        public int AnQid { get; set; }
        public int LunchAfterStart { get; set; }
        public int LunchBefore { get; set; }
        public int MaxTimeAccount { get; set; }
        public int? MaxPauses { get; set; }
        public int PauseDuration { get; set; }
        public int PauseMaxDurationDay { get; set; }
    }  
    /// <summary>
    /// Filter for time records. The constructor sets the defaults.
    /// </summary>
    public class TimeRecordFilterRequest
    {
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public string Keywords { get; set; }
        public List<string> Departments { get; set; }
        public string Period { get; set; }
        public List<string> WorkObligations { get; set; }
        public List<string> Workers { get; set; }
        public List<string> EmploymentStatuses { get; set; }
        public List<string> WorkingStatuses { get; set; }
        public List<string> CostDrivers { get; set; }
        public bool IsAttendanceReport { get; set; }
        public bool IsWorkerFromAttendence { get; set; }
        public string WorkerFromAttendence { get; set; }
        public bool FilterDateFrom { get; set; }
        public bool FilterDateTo { get; set; }
        public string DateFormat { get; set; }
        public string Localization { get; set; }
        public string Language { get; set; }
        public TimeRecordFilterRequest()
        {
            // The default range runs from the first of the current month, at midnight local time,
            // to now. For example, on the 17th at 14:05 it covers the 1st 00:00 to the 17th 14:05.
            DateStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateEnd = DateTime.Now;
            // Lists start empty rather than null, so callers can add to them without checking.
            WorkObligations = new List<string>();
            Departments = new List<string>();
            EmploymentStatuses = new List<string>();
            WorkingStatuses = new List<string>();
            Workers = new List<string>();
            CostDrivers = new List<string>();
        }
    }

    /// <summary>
    /// Reports whether a record is still open and how long it has run, in milliseconds.
    /// </summary>
    public class TimeRecordOpenRecordType
    {
        public bool InProgress { get; set; }
        public long Milliseconds { get; set; }
        public string CalendarType { get; set; }
    }
}
