using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetHourWorkM
    {
        public string AcCode { get; set; }
        public string AcShiftType { get; set; }
        public string AcEtBefore { get; set; }
        public string AcEtAfter { get; set; }
        /// <summary>
        /// As in THrSetHourWork, the audit user and time fields cannot be null. They default to 0
        /// and DateTime.MinValue when left unset.
        /// </summary>
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        public string AcEtTypeBef { get; set; }
        public string AcEtTypeAft { get; set; }
        public int AnQid { get; set; }
    }
}
