/*
 * Copies one stored calendar row into a new TimeRecord and carries over both its ANID and anQId
 * identifiers.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    /// <summary>
    /// Maps one stored calendar row to a TimeRecord.
    /// </summary>
    public static class ThrPrsnCalendarExtensions
    {
        public static TimeRecord ToResponseModels(this THrPrsnCalendar timeRecord)
        {
            // CostDrv, CalendarId, Worker and Location are not assigned. The two flags are true
            // only for an exact "T", so null or lowercase values read as false.
            var tr = new TimeRecord
            {
                AnId = timeRecord.ANID,

                AnQId = timeRecord.anQId,

                DateStart = timeRecord.ADDATESTART,

                DateEnd = timeRecord.ADDATEEND,

                Department = timeRecord.ACDEPT,

                Type = timeRecord.ACTYPE2,

                IsHoliday = timeRecord.acHolidays == "T",

                Finished = timeRecord.ACFINISHED == "T",

                Note = timeRecord.acNote
            };

            return tr;
        }
    }
}
