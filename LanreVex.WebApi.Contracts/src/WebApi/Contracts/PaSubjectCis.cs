/*
 * Record keyed by AnQid holding AcSkis, two name fields, AcIsSfr, and nullable insert and change
 * user ids and timestamps.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSubjectCis
    {
        public string AcSkis { get; set; }
        public string AcName { get; set; }
        public string AcName2 { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcIsSfr { get; set; }
        public int AnQid { get; set; }
    }
}
