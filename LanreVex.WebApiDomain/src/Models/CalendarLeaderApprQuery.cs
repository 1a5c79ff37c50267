using System;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Represents the data transfer object for querying calendar leader approval details.
    /// </summary>
    public class CalendarLeaderApprQuery
    {
        /// <summary>
        /// Non-nullable, so a row without this value cannot be read. The other members are nullable
        /// or reference types.
        /// </summary>
        public int anQId {  get; set; }
        public string acWorker { get; set; }
        public string acLeader { get; set; }
        public string acType { get; set; }
        public string acType2 { get; set; }
        /// <summary>
        /// Either bound may be null. Range checks must handle a missing start or a missing end.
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
        /// <summary>
        /// Pascal case, unlike the lower-case members above. Name-based mapping and serialization
        /// see this exact spelling.
        /// </summary>
        public string AbsenceTypeName { get; set; }
        /// <summary>
        /// Gets or sets the reason for overtime.
        /// </summary>
        public string AcOvertimeReason { get; set; }

    }
}
