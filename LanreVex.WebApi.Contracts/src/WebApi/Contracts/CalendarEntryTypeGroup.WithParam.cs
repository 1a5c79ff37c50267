/*
 * Two plain data shapes: a parameter with a work plan and an optional start date, and a group
 * record whose lunch, time-account and pause settings are kept as strings.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeGroupParam
    {
        public string WorkPlan { get; set; }
        public DateTime? DateBegin { get; set; }
    }

    public class CalendarEntryTypeGroup
    {
        public string EntryType { get; set; }
        public string Group { get; set; }
        public int AnQid { get; set; }
        public string LunchAfterStart { get; set; }
        public string LunchBefore { get; set; }
        public string MaxTimeAccount { get; set; }
        /// <summary>
        /// Null leaves the pause count unset, unlike zero.
        /// </summary>
        public int? MaxPauses { get; set; }
        public string PauseDuration { get; set; }
        public string PauseMaxDurationDay { get; set; }
    }
}
