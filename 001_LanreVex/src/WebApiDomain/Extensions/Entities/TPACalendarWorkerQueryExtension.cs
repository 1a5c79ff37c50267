/*
 * Converts one calendar worker query row into a TimeRecord, with the holiday and finished flags
 * true only when their columns hold T.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class TPACalendarWorkerQueryExtension
    {
        /// <summary>
        /// Being an extension method, it can be called on a null row, and then throws
        /// NullReferenceException at the first member access.
        /// </summary>
        public static TimeRecord ToResponseModels(this TPACalendarWorkerQuery timeRecord)
        {
            return new TimeRecord
            {
                AnQId = timeRecord.AnQId,
                DateStart = timeRecord.AdDateStart,
                DateEnd = timeRecord.AdDateEnd,
                Department = timeRecord.AcDept,
                Type = timeRecord.AcType2,
                IsHoliday = timeRecord.AcHolidays == "T",
                Finished = timeRecord.AcFinished == "T",
                Note = timeRecord.AcNote,
                CalendarId = timeRecord.AcCalendarID,
                Worker = timeRecord.AcWorker
            };
        }
    }
}
