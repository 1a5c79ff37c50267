/*
 * Calendar row shape that mixes upper-case columns with lower-camel ones. Several of them,
 * ACCALENDARID, ACTYPE2, ACDEPT and ACCOSTDRV, reappear in TPACalendarWorkerQuery, and
 * acWorkHourCode is a string here, as in TimePlannedQuery.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class THrPrsnCalendar
    {
        /// <summary>
        /// ANID and anQId are both non-nullable ints and default to 0 when not set. This class
        /// marks neither of them as a key.
        /// </summary>
        public int ANID { get; set; }
        public string ACCALENDARID { get; set; }
        public string ACCODE { get; set; }
        public Nullable<System.DateTime> ADDATE { get; set; }
        public Nullable<System.DateTime> ADDATESTART { get; set; }
        public Nullable<System.DateTime> ADDATEEND { get; set; }
        public string ACTYPE2 { get; set; }
        public string ACSTATUS { get; set; }
        public string ACFINISHED { get; set; }
        public string ACDEPT { get; set; }
        public string ACCOSTDRV { get; set; }
        public Nullable<System.DateTime> ADTIMEINS { get; set; }
        public Nullable<System.DateTime> ADTIMECHG { get; set; }
        public Nullable<int> ANUSERINS { get; set; }
        public Nullable<int> ANUSERCHG { get; set; }
        /// <summary>
        /// Two link pairs, each a string key with an int number; the second pair repeats the names
        /// with a 1 suffix.
        /// </summary>
        public string ACLNKKEY { get; set; }
        public Nullable<int> ANLNKNO { get; set; }
        public string ACLNKKEY1 { get; set; }
        public Nullable<int> ANLNKNO1 { get; set; }
        public int anQId { get; set; }
        public string acHolidays { get; set; }
        public Nullable<int> anYearFrom { get; set; }
        public string acWorkHourCode { get; set; }
        public string acEbolID { get; set; }
        public string acNote { get; set; }
    }
}
