/*
 * Projects calendar entry-type group rows into responses, turning stored minute counts into
 * time-span text.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrCalendarEntryTypeGroupsExtensions
    {
        public static IQueryable<CalendarEntryTypeGroup> ToResponseModels(this IQueryable<THrCalendarEntryTypeGroups> items)
        {
            // Each nullable minute count defaults to 0 and is rendered with TimeSpan.ToString. For
            // example, 90 gives "01:30:00", 1500 gives "1.01:00:00" and null gives "00:00:00".
            // MaxPauses is a count, so it is copied unchanged.
            return items.Select(q => new CalendarEntryTypeGroup
            {
                AnQid = q.AnQid,
                Group = q.AcGroup,
                EntryType = q.AcEntryType,
                LunchAfterStart = TimeSpan.FromMinutes(q.AnLunchAfterStart ?? 0).ToString(),
                LunchBefore = TimeSpan.FromMinutes(q.AnLunchBefore ?? 0).ToString(),
                MaxPauses = q.AnMaxPauses,
                MaxTimeAccount = TimeSpan.FromMinutes(q.AnMaxTimeAccount ?? 0).ToString(),
                PauseDuration = TimeSpan.FromMinutes(q.AnPauseDuration ?? 0).ToString(),
                PauseMaxDurationDay = TimeSpan.FromMinutes(q.AnPauseMaxDurationDay ?? 0).ToString()
            });
        }
    }
}
