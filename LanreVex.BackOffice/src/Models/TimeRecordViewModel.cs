/*
 * Composes a time-record page from record lists, entry types, grid settings, footer, filters and a
 * nested TimeRecordModalViewModel. TimeRecords and PlannedTimeRecords share one element type, and
 * every property starts null.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TimeRecordViewModel
    {
        public IEnumerable<TimeRecordResponse> TimeRecords { get; set; }
        public IEnumerable<TimeRecordResponse> PlannedTimeRecords { get; set; }
        public IEnumerable<CalendarEntryType> EntryTypes { get; set; }
        public TimeRecordModalViewModel TimeRecordModalViewModel { get; set; }
        public IEnumerable<UserGridSettings> GridSettings { get; set; }
        public TimeRecordFooter FooterData { get; set; }
        public TaRequestModal TaRequestModal { get; set; }
        public TimeRecordFilters TimeRecordFilters { get; set; }
    }
}
