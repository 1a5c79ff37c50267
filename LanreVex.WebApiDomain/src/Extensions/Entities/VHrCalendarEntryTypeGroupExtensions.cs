/*
 * Copies calendar entry type group rows field by field into CalendarEntryTypeGroupDto, with no
 * conversion or filtering.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class VHrCalendarEntryTypeGroupExtensions
    {
        public static IEnumerable<CalendarEntryTypeGroupDto> ToResponseModels(this IEnumerable<VHrCalendarEntryTypeGroup> items)
        {
            // Unlike THrSetCalendarEntryTypeExtensions, AcWorkFromHome stays as raw text rather
            // than becoming a boolean. The Select is deferred, so each enumeration maps the rows
            // again.
            return items
                .Select(q => new CalendarEntryTypeGroupDto
                {
                    AcEntryType = q.AcEntryType,

                    AcGroup = q.AcGroup,

                    AnQid = q.AnQid,

                    AcName = q.AcName,

                    AcWorkFromHome = q.AcWorkFromHome,

                    AnLunchAfterStart = q.AnLunchAfterStart,

                    AnLunchBefore = q.AnLunchBefore,

                    AnMaxTimeAccount = q.AnMaxTimeAccount,

                    AnMaxPauses = q.AnMaxPauses,

                    AnPauseDuration = q.AnPauseDuration,

                    AnPauseMaxDurationDay = q.AnPauseMaxDurationDay,

                    AcTimeTransfer = q.AcTimeTransfer
                });
        }
    }
}
