/*
 * Links an entry type to a group, with lunch, pause and time account limits kept as separate
 * values.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeGroup
    {
        public string EntryType { get; set; }
        public string Group { get; set; }
        public int AnQid { get; set; }
        public string LunchAfterStart { get; set; }
        public string LunchBefore { get; set; }
        public string MaxTimeAccount { get; set; }
        /// <summary>
        /// MaxPauses is the only numeric limit here and may be null; the other limits are strings.
        /// </summary>
        public int? MaxPauses { get; set; }
        public string PauseDuration { get; set; }
        public string PauseMaxDurationDay { get; set; }
    }
}
