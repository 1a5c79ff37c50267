/*
 * Plain data shape describing one calendar entry type: display colours, icon, operation,
 * work-from-home and holiday flags, progress, ordering and visibility. It has no behaviour, so
 * every value is whatever the caller or serializer sets.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryType
    {
        public string Type { get; set; }
        public string Et { get; set; }
        public string SetOf { get; set; }
        public string Name { get; set; }
        public string BackgroundColor { get; set; }
        public string TextColor { get; set; }
        public string Operation { get; set; }
        public string OperationText { get; set; }
        public string Icon { get; set; }
        public string IconBinary { get; set; }
        public bool IsWorkFromHome { get; set; }
        public bool IsWorkOnHoliday { get; set; }
        public int AnQid { get; set; }
        public bool InProgress { get; set; }
        public long Milliseconds { get; set; }
        /// <summary>
        /// Null means no order value was set, which is distinct from zero.
        /// </summary>
        public int? Order { get; set; }
        public bool Show { get; set; }
        public string AcActive { get; set; }
    }
}
