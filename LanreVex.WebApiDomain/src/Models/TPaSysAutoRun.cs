/*
 * Describes one auto-run entry: its name, program, parameter string and user list, with nullable
 * time and user stamps for insert and change.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TPaSysAutoRun
    {
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public string AcProgram { get; set; }
        public string AcParameters { get; set; }
        public string AcUserList { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
