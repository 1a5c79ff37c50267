/*
 * Holds a dashboard name under a number, with nullable time and user stamps for insert and change.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeDashLocal
    {
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public int AnNo { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
