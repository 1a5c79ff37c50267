/*
 * Copies one calendar worker query row into a new TimeRecord and turns its two text flags into
 * booleans.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    /// <summary>
    /// Maps a calendar worker query row to a TimeRecord. Unlike ThrPrsnCalendarExtensions, it also
    /// fills CostDrv, CalendarId, Worker and Location.
    /// </summary>
    public static class TPACalendarWorkerQueryExtension
    {
        /// <summary>
        /// AnId is not assigned here, so only AnQId identifies the source row in the result.
        /// </summary>
        public static TimeRecord ToResponseModels(this TPACalendarWorkerQuery timeRecord)
        {
            // IsHoliday and Finished are true only for an exact uppercase "T"; "t", "F", an empty
            // string or null all give false.
            return new TimeRecord
            {
                AnQId = timeRecord.AnQId,

                DateStart = timeRecord.AdDateStart,

                DateEnd = timeRecord.AdDateEnd,

                Department = timeRecord.AcDept,

                CostDrv = timeRecord.AcCostDrv,

                Type = timeRecord.AcType2,

                IsHoliday = timeRecord.AcHolidays == "T",

                Finished = timeRecord.AcFinished == "T",

                Note = timeRecord.AcNote,

                CalendarId = timeRecord.AcCalendarID,

                Worker = timeRecord.AcWorker,

                Location = timeRecord.AcLocation,
            };
        }
    }
}
