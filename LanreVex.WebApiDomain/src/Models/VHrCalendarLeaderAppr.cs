/*
 * Read shape with the same fields as THrCalendarLeaderAppr, except that it drops location and
 * address and adds acName; it holds values only.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class VHrCalendarLeaderAppr
    {
        public int anQId { get; set; }
        public string acWorker { get; set; }
        public string acLeader { get; set; }
        public string acType { get; set; }
        public string acType2 { get; set; }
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
        /// <summary>
        /// acName is the only member absent from THrCalendarLeaderAppr, so copying between the two
        /// types must handle it separately.
        /// </summary>
        public string acName { get; set; }
    }
}
