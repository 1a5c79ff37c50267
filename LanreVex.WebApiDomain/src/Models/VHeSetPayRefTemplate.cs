/*
 * Holds one payment-reference template row: a code, a name, a control string and nullable audit
 * stamps, with no behaviour.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetPayRefTemplate
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcControl { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
    }
}
