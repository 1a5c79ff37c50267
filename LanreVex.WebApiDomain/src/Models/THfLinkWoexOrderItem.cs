/*
 * A plain settable record with no logic: its int and double members default to zero and its
 * strings to null, while the user and timestamp members are nullable so they can stay unset.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;

    public class THfLinkWoexOrderItem
    {
        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string AcLnkKey { get; set; }

        public int AnLnkNo { get; set; }

        public string AcType { get; set; }

        public string AcTypeA { get; set; }

        public string AcTypeB { get; set; }

        public double AnFieldNa { get; set; }

        public double AnFieldNb { get; set; }

        public int? AnUserId { get; set; }

        public DateTime? AdDate { get; set; }

        public string AcValue { get; set; }

        public int? AnUserChg { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserIns { get; set; }

        /// <summary>
        /// AnQid is a non-nullable int and reads 0 until it is assigned.
        /// </summary>
        public int AnQid { get; set; }
    }
}
