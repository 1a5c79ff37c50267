/*
 * Offers a second pair of time-record projections alongside TimeRecordQueryExtension: a full
 * mapping for actual records and a reduced one for planned records. Both are deferred Select
 * projections over the same TimeRecordQuery rows. Their singular names, ToResponseModel and
 * ToPlannedResponseModel, differ from the plural names of the other pair. As a result, a caller
 * that imports both namespaces can call either pair without ambiguity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Extensions.Entities.TimeAttendance
{
    /// <summary>
    /// Version 2 of the time-record mappings. Colors come from TColorHelper.DelphiColorToHex, not
    /// from the ToHexColor extensions.
    /// </summary>
    public static class TimeRecordQueryV2Extension
    {
        /// <summary>
        /// Rows are read and colors converted only when the result is enumerated, and again on each
        /// enumeration. A null CostDrv becomes an empty string, so this full mapping never returns
        /// null there.
        /// </summary>
        public static IEnumerable<TimeRecordResponse> ToResponseModel(this IEnumerable<TimeRecordQuery> records)
        {
            // IsAbsence is an exact string comparison. It is true only when the calendar id is
            // "201", so "0201" or " 201" give false.
            return records.Select(q => new TimeRecordResponse
            {
                AnQId = q.AnQId,

                ActualTimeMin = q.AnActualTimeMin,

                BackgroundColor = TColorHelper.DelphiColorToHex(q.anColorBack),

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
        /// Planned mapping. Unlike the older planned version, it also fills TypeCode and ET.
        /// </summary>
        public static IEnumerable<TimeRecordResponse> ToPlannedResponseModel(this IEnumerable<TimeRecordQuery> records)
        {
            // Unlike the full mapping, CostDrv passes through unchanged and can be null. AnQId,
            // the minute totals other than the planned one, the names and the status fields are
            // left unset.
            return records.Select(q => new TimeRecordResponse
            {
                BackgroundColor = TColorHelper.DelphiColorToHex(q.anColorBack),

                CalendarId = q.AcCalendarId,

                CostDrv = q.AcCostDrv,

                DateEnd = q.AdDateEnd,

                DateStart = q.AdDateStart,

                IconName = q.acIconName,

                Note = q.AcNote,

                PlannedForDayTimeMin = q.AnPlannedForDayTimeMin,

                TypeCode = q.AcTypeCode,

                TypeName = q.AcTypeName,

                ET = q.AcET,

                Worker = q.AcWorker,

                WorkerDept = q.AcWorkerDept
            });
        }
    }
}
