/*
 * Plain property bag for one record linking acWorker to acLeader, with type codes, an optional
 * date range, notes, status and audit stamps; it has no logic.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class THrCalendarLeaderAppr
    {
        /// <summary>
        /// Property names keep their lower-camel spelling, so code that matches members by name has
        /// to use them as written.
        /// </summary>
        public int anQId { get; set; }
        public string acWorker { get; set; }
        public string acLeader { get; set; }
        public string acType { get; set; }
        public string acType2 { get; set; }
        /// <summary>
        /// All dates here are nullable, so a reader must handle a missing start or end.
        /// </summary>
        public DateTime? adDateStart { get; set; }
        public DateTime? adDateEnd { get; set; }
        public string acNote { get; set; }
        public string acStatus { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int? anUserChg { get; set; }
        public string acNoteLeader { get; set; }
        public DateTime? adClaimTime { get; set; }
        public string acLocation { get; set; }
        public string acAddress { get; set; }
    }
}
