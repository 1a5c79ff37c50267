/*
 * Extends the grid filter base with a calendar entry-type group's group, title, work plan and
 * optional start date. It also carries the group's snacks, break-outs, time records and
 * exceptions.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SetCalendarEntryTypeGroupsViewModel : BaseGridFilterModel
    {
        public string Group { get; set; }
        public string Title { get; set; }
        public string WorkPlan { get; set; }
        public DateTime? DateBegin { get; set; }

        public IEnumerable<CalendarEntryTypeGroup> Snacks { get; set; }
        public IEnumerable<CalendarEntryTypeGroup> BreakOuts { get; set; }
        public IEnumerable<SetTimeRecord> TimeRecords { get; set; }
        public IEnumerable<CalendarWorkEntryTypeException> Exceptions { get; set; }
    }
}
