/*
 * Maps time record query rows into response models lazily, copying most columns directly. It
 * derives the background colour through ToHexColor, the cost driver and the absence flag.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;


namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class TimeRecordQueryExtension
    {
        public static IEnumerable<TimeRecordResponse> ToResponseModels(this IEnumerable<TimeRecordQuery> records)
        {
            // IsAbsence is true only for a calendar id exactly equal to 201, so 200 or null give
            // false; a null CostDrv becomes an empty string, so callers never see null there.
            return records.Select(q => new TimeRecordResponse
            {
                AnQId = q.AnQId,
                ActualTimeMin = q.AnActualTimeMin,
                BackgroundColor = q.anColorBack.ToHexColor(),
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
                ET = q.AcET
            }
            );
        }
    }
}
