/*
 * Projects time-record query rows into TimeRecordResponse objects, either with all mapped fields
 * for actual records or with a reduced set for planned records. Both methods are deferred Select
 * projections that convert the stored background color with ToHexColorSwapped. Neither reads any
 * row until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    /// <summary>
    /// Maps time-record query rows to responses (actual) or to planned responses.
    /// </summary>
    public static class TimeRecordQueryExtension
    {
        /// <summary>
        /// Each enumeration of the result reruns the projection over records. If the input is a
        /// one-pass sequence, the result can be enumerated only once.
        /// </summary>
        public static IEnumerable<TimeRecordResponse> ToResponseModels(this IEnumerable<TimeRecordQuery> records)
        {
            // CostDrv is coalesced to an empty string, while the other text fields keep nulls.
            // IsAbsence holds only for a calendar id exactly equal to "201".
            return records.Select(q => new TimeRecordResponse
            {
                AnQId = q.AnQId,

                ActualTimeMin = q.AnActualTimeMin,

                BackgroundColor = q.anColorBack.ToHexColorSwapped(),

                CalendarDept = q.AcCalendarDept,

                CalendarId = q.AcCalendarId,

                ConsideredTimeMin = q.AnConsideredTimeMin,

                CostDrv = q.AcCostDrv ?? string.Empty,

                CurrentStatusCode = q.AcCurrentStatusCode,

                CurrentStatusName = q.AcCurrentStatusName,

                DateEnd = q.AdDateEnd,

                DateStart = q.AdDateStart,

                FirstName = q.AcFirstName,

                IconName = q.acIconName,

                IsAbsence = q.AcCalendarId == "201",

                LastName = q.AcLastName,

                Note = q.AcNote,

                PlannedForDayTimeMin = q.AnPlannedForDayTimeMin,

                Saldo = q.AnSaldo,

                TypeCode = q.AcTypeCode,

                TypeName = q.AcTypeName,

                Worker = q.AcWorker,

                WorkerDept = q.AcWorkerDept,

                DateStartPlan = q.AdDateStartPlan,

                DateEndPlan = q.AdDateEndPlan,

                RowInDay = q.AnRowInDay,

                Job = q.AcJob,

                ET = q.AcET,

                Location = q.AcLocation,
            });
        }

        /// <summary>
        /// Fills only the fields needed for planning. All other response properties keep their
        /// defaults.
        /// </summary>
        public static IEnumerable<TimeRecordResponse> ToPlannedResponseModels(this IEnumerable<TimeRecordQuery> records)
        {
            // Here CostDrv is not coalesced and may be null. Unlike the full mapping above,
            // TypeCode, ET, AnQId, the actual, considered and saldo minutes, and the status fields
            // are not assigned.
            return records.Select(q => new TimeRecordResponse
            {
                BackgroundColor = q.anColorBack.ToHexColorSwapped(),

                CalendarId = q.AcCalendarId,

                CostDrv = q.AcCostDrv,

                DateEnd = q.AdDateEnd,

                DateStart = q.AdDateStart,

                IconName = q.acIconName,

                Note = q.AcNote,

                PlannedForDayTimeMin = q.AnPlannedForDayTimeMin,

                TypeName = q.AcTypeName,

                Worker = q.AcWorker,

                WorkerDept = q.AcWorkerDept
            });
        }
    }
}
