/*
 * Maps time record settings to response models, rendering minute counts as short time strings.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;


namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrSetTimeRecordsExtensions
    {
        /// <summary>
        /// Each minute column goes through TimeSpan.FromMinutes, so 90 becomes a span of 1 hour 30
        /// minutes before ToShortString formats it.
        /// </summary>
        public static IEnumerable<SetTimeRecord> ToResponseModels(this IEnumerable<THrSetTimeRecords> items)
        {
            // A stored day of 0 is reported as 9; any other value, such as 3, passes through
            // unchanged.
            return items.Select(q => new SetTimeRecord()
            {
                AnQid = q.AnQid,
                Day = q.AnDay == 0 ? 9 : q.AnDay,
                IncBeforeStart = TimeSpan.FromMinutes(q.AnIncBeforeStart).ToShortString(),
                IncAfterEnd = TimeSpan.FromMinutes(q.AnIncAfterEnd).ToShortString(),
                MandatoryAttenBegin = TimeSpan.FromMinutes(q.AnMandatoryAttenBegin).ToShortString(),
                MandatoryAttenEnd = TimeSpan.FromMinutes(q.AnMandatoryAttenEnd).ToShortString(),
            });
        }
    }
}
