using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THrSetHourWork
    {
        public string AcCode { get; set; }
        public string AcShiftType { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// AnBegin, AnEnd and AnDelayDays are nullable, so a row may have no begin, end or delay
        /// value. Calculations must handle null before using them.
        /// </summary>
        public int? AnBegin { get; set; }
        public int? AnEnd { get; set; }
        public int? AnDelayDays { get; set; }
        public string AcEt { get; set; }
        /// <summary>
        /// These audit fields are non-nullable. A row built in code without setting them gets 0 for
        /// the user fields and DateTime.MinValue (0001-01-01) for the time fields, not null.
        /// </summary>
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        public string AcEtBefore { get; set; }
        public string AcEtAfter { get; set; }
        public string AcEtType { get; set; }
        public string AcDept { get; set; }
        public int AnQid { get; set; }
        public string AcWorkShift { get; set; }
        public decimal? AnUsagePrc { get; set; }
    }
}
