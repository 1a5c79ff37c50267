/*
 * Holds one panel's title and item description in one language, tied to the panel's AcKey, with
 * nullable insert and change stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeSetDashLocal
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcLangId { get; set; }
        public string AcTitle { get; set; }
        public string AcItemDesc { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
