/*
 * A settable record with no logic: AnPriority is a byte limited to 0 through 255, and AbActive,
 * being bool?, can be true, false or unset.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;

    public class THfResourcePriority
    {
        public byte AnPriority { get; set; }

        public string AcName { get; set; }

        public bool? AbActive { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public int AnQid { get; set; }
    }
}
