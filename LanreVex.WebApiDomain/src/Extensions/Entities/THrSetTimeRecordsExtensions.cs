/*
 * Lazily projects working-time rule rows into SetTimeRecord objects, reformatting each of the four
 * minute counts as a short time string and remapping day 0.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace LanreVex.WebApiDomain.Extensions.Entities
{
    /// <summary>
    /// Maps working-time rule rows. Minute counts become short time strings.
    /// </summary>
    public static class THrSetTimeRecordsExtensions
    {
        public static IEnumerable<SetTimeRecord> ToResponseModels(this IEnumerable<THrSetTimeRecords> items)
        {
            // Select is deferred, so rows are read only when the result is enumerated. A day of 0
            // becomes 9, and any other day, such as 3, stays as is. A count of 90 minutes becomes
            // a TimeSpan of 1 hour 30 minutes before formatting.
            return items
                .Select(q => new SetTimeRecord
                {
                    AnQid = q.AnQid,

                    Day = q.AnDay == 0 ? 9 : q.AnDay,

                    IncBeforeStart = TimeSpan.FromMinutes(q.AnIncBeforeStart).ToShortString(),

                    IncAfterEnd = TimeSpan.FromMinutes(q.AnIncAfterEnd).ToShortString(),

                    MandatoryAttenBegin = TimeSpan.FromMinutes(q.AnMandatoryAttenBegin).ToShortString(),

                    MandatoryAttenEnd = TimeSpan.FromMinutes(q.AnMandatoryAttenEnd).ToShortString()
                });
        }
    }
}
