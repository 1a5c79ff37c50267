/*
 * Row shape linking acWorker with acLeader over a date range. It holds two type strings, separate
 * notes in acNote and acNoteLeader, a status string and adClaimTime, all with lower-camel names.
 * Nothing here checks that adDateStart precedes adDateEnd.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class THrCalendarLeaderAppr
    {
        public int anQId { get; set; }
        public string acWorker { get; set; }
        public string acLeader { get; set; }
        public string acType { get; set; }
        public string acType2 { get; set; }
        public Nullable<System.DateTime> adDateStart { get; set; }
        public Nullable<System.DateTime> adDateEnd { get; set; }
        public string acNote { get; set; }
        public string acStatus { get; set; }
        public Nullable<System.DateTime> adTimeIns { get; set; }
        public Nullable<int> anUserIns { get; set; }
        public Nullable<System.DateTime> adTimeChg { get; set; }
        public Nullable<int> anUserChg { get; set; }
        public string acNoteLeader { get; set; }
        public Nullable<System.DateTime> adClaimTime { get; set; }
    }
}
