/*
 * Holds one currency row. AnUnit is a required int defaulting to 0, while AnPowerUnit and the
 * audit fields are nullable and may be absent.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetCurrency
    {
        public string AcCurrency { get; set; }
        public string AcName { get; set; }
        public int AnUnit { get; set; }
        public string AcCode { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnPowerUnit { get; set; }
    }
}
