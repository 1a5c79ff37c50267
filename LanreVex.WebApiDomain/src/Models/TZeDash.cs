/*
 * Describes one dashboard: name, number, size, menu name and several short code fields, with
 * insert and change stamps.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TZeDash
    {
        public TZeDash()
        {
            // The security set starts empty so per-user rows can be added without a null check.
            TZeDashUserSecurities = new HashSet<TZeDashUserSecurity>();
        }
        public string AcName { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnNo { get; set; }
        public int? AnWidth { get; set; }
        public int? AnHeight { get; set; }
        public string AcDldefault { get; set; }
        public string AcMenuName { get; set; }
        public string AcLt { get; set; }
        public string AcFa { get; set; }
        public string AcPa { get; set; }
        public int AnQid { get; set; }
        public string AcVet { get; set; }

        public virtual ICollection<TZeDashUserSecurity> TZeDashUserSecurities { get; set; }
    }
}
