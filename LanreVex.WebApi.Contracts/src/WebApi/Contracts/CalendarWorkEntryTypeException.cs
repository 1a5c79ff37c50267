/*
 * Flat record that pairs an entry type id, SetCalendarEntryTypeQid, with its own QId and four
 * independent day flags; nothing here stops several flags being true at once.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CalendarWorkEntryTypeException
    {
        public string SetOf { get; set; }

        public string Name { get; set; }

        public int SetCalendarEntryTypeQid { get; set; }

        public bool IsHoliday { get; set; }

        public bool IsSaturday { get; set; }

        public bool IsSunday { get; set; }

        public bool IsNightWork { get; set; }

        public int QId { get; set; }
    }
}
