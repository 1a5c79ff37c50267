/*
 * Activity-code record keyed by AnQid: code, name, subsidy marker and activity field as strings,
 * plus nullable insert and change user ids and times.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSubjectNace
    {
        public string AcActivityCode { get; set; }
        public string AcName { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public string AcIsSubsidised { get; set; }
        public string AcActivityField { get; set; }
    }
}
