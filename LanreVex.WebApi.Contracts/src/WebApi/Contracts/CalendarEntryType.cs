/*
 * Describes one calendar entry type: name, colors, the icon as text and as a binary string, an
 * operation with its text, work-from-home and work-on-holiday flags, position and visibility.
 * Every member is a plain auto-property with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;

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
        /// Order is nullable, so an entry type can have no position at all.
        /// </summary>
        public int? Order { get; set; }
        public bool Show { get; set; }
        /// <summary>
        /// AcActive is a string here, while CalendarEntryTypeSave holds AcActive as a bool, so
        /// mapping between them needs a conversion.
        /// </summary>
        public string AcActive { get; set; }
    }
}
