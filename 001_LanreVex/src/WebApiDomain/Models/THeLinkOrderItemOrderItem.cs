/*
 * Self-link between two THeOrder rows, with AcKey/AnNo on one side and AcLnkKey/AnLnkNo on the
 * other, carrying the same generic type, numeric, value and Ins/Chg columns as the move link
 * classes.
 */
#nullable disable

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkOrderItemOrderItem
    {
        public string AcKey { get; set; }
        /// <summary>
        /// Both navigations point at THeOrder, so each ForeignKey names its own column; AcKey here.
        /// </summary>
        [ForeignKey("AcKey")]
        public THeOrder AcKeyNavigation { get; set; }
        public int AnNo { get; set; }
        public string AcLnkKey { get; set; }
        /// <summary>
        /// AcLnkKey resolves the second THeOrder.
        /// </summary>
        [ForeignKey("AcLnkKey")]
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
