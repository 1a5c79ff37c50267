/*
 * Maps absence calendar rows to CalendarEntryType, filling only set, name, icon name, colors and
 * the active flag; AnQid, Type and the other fields keep their defaults.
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
        public static IEnumerable<CalendarEntryType> ToResponseModels(this IEnumerable<VHrSetCalendarAbsence> entryTypes)
        {
            // Colors go through the ToHexColor extension rather than TColorHelper as in
            // THrSetCalendarEntryTypeExtensions. The Select is deferred.
            return entryTypes
                .Select(q => new CalendarEntryType
                {
                    SetOf = q.AcSetOf,

                    Name = q.AcName,

                    Icon = q.AcIconName,

                    TextColor = q.AnColorText.ToHexColor(),

                    BackgroundColor = q.AnColorBack.ToHexColor(),

                    AcActive = q.AcActive,

                });
        }
    }
}
