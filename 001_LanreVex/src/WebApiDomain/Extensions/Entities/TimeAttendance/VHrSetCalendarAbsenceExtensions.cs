/*
 * Maps absence calendar rows to CalendarEntryType with only the set, name, icon and two colours
 * filled in; the colours go through ToHexColor.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance
{
    public static class VHrSetCalendarAbsenceExtensions
    {
        /// <summary>
        /// Type, Order, AnQid and the other unset members keep their default values, and the
        /// projection runs lazily.
        /// </summary>
        public static IEnumerable<CalendarEntryType> ToResponseModels(this IEnumerable<VHrSetCalendarAbsence> entryTypes) =>
            entryTypes.Select(q => new CalendarEntryType
            {
                SetOf = q.AcSetOf,
                Name = q.AcName,
                Icon = q.AcIconName,
                TextColor = q.AnColorText.ToHexColor(),
                BackgroundColor = q.AnColorBack.ToHexColor()
            });
    }
}
