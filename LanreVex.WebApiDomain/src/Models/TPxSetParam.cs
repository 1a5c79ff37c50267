/*
 * Holds the AcParallelCurr and AcPayMetInParallelCurr parameter strings, keyed by AnQid, plus
 * nullable insert and change audit fields.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TPxSetParam
    {
        public int AnQid { get; set; }
        public string AcParallelCurr { get; set; }
        public string AcPayMetInParallelCurr { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
