/*
 * Converts one THrPrsnCalendar row into a TimeRecord, reading holiday and finished as true only
 * when their columns hold T.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class ThrPrsnCalendarExtensions
    {
        public static TimeRecord ToResponseModels(this THrPrsnCalendar timeRecord)
        {
            // Unlike the worker query mapping, this sets AnId but leaves CalendarId and Worker at
            // their defaults.
            return new TimeRecord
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
        }
    }
}
