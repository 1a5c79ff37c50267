/*
 * Holds one link row between two THeOrder records, the one keyed by AcKey and the one keyed by
 * AcLnkKey, each with a number. It also carries type codes, double fields, a value, and user and
 * time stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkOrderItemOrderItem
    {
        /// <summary>
        /// Names here use mixed casing such as AcKey, AcLnkKey and AnLnkNo, whereas the other link
        /// classes spell them Ackey, Aclnkkey and Anlnkno. C# names are case-sensitive, so code
        /// handling both shapes must use each spelling exactly as written.
        /// </summary>
        public string AcKey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public THeOrder AcKeyNavigation { get; set; }
        public int AnNo { get; set; }
        public string AcLnkKey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcLnkKey")]
        public THeOrder AcLnkKeyNavigation { get; set; }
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
        public int AnQid { get; set; }
    }
}
