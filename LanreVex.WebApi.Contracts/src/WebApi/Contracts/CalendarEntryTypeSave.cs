/*
 * Input for saving a calendar entry type, with code, name, type, colors, flags, operation, salary
 * type and icon.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeSave
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsWorkFromHome { get; set; }
        public bool IsWorkOnHoliday { get; set; }
        public string MainColor { get; set; }
        public string TextColor { get; set; }
        public string Operation { get; set; }
        public string SalaryType { get; set; }
        public string Icon { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AcActive is a bool here but a string in CalendarEntryType.
        /// </summary>
        public bool AcActive { get; set; }
    }
}
