/*
 * Header record whose Ackey, Acdoctype, Acpaymethod and Anclerk columns each back a navigation to
 * THeMove, TPaSetDocType, VHeSetPayMet and VPaSysUsersSelect, and whose THeCashRegItem collection
 * holds its lines. The [ForeignKey] attributes name those scalar properties as strings, so
 * renaming a property without updating its attribute breaks the mapping.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeCashReg
    {
        /// <summary>
        /// Starts with an empty item set, so lines can be added to a new header without a null
        /// check.
        /// </summary>
        public THeCashReg()
        {
            this.THeCashRegItem = new HashSet<THeCashRegItem>();
        }

        public string Ackey { get; set; }
        [ForeignKey("Ackey")]
        public THeMove AcKeyNavigation { get; set; }
        public string AckeyView { get; set; }
        public string Acdoctype { get; set; }
        [ForeignKey("Acdoctype")]
        public TPaSetDocType AcdoctypeNavigation { get; set; }
        public string Actype { get; set; }
        public DateTime? Addate { get; set; }
        public string Acsubject { get; set; }
        public string Acdept { get; set; }
        public string Acpaymethod { get; set; }
        [ForeignKey("Acpaymethod")]
        public VHeSetPayMet AcpaymethodNavigation { get; set; }
        public int? Anclerk { get; set; }
        [ForeignKey("Anclerk")]
        public VPaSysUsersSelect AnclerkNavigation { get; set; }
        /// <summary>
        /// Anvalue, Anpaid and Anrefund are non-null decimals that read 0 until set.
        /// </summary>
        public decimal Anvalue { get; set; }
        public decimal Anpaid { get; set; }
        public decimal Anrefund { get; set; }
        public string Acdoc1 { get; set; }
        public DateTime? Addatedoc1 { get; set; }
        public string Acdoc2 { get; set; }
        public DateTime? Addatedoc2 { get; set; }
        public string Accurrency { get; set; }
        public int? Anuserins { get; set; }
        public DateTime? Adtimeins { get; set; }
        public int? Anuserchg { get; set; }
        public DateTime? Adtimechg { get; set; }
        public string Acnote { get; set; }
        public string AcLocked { get; set; }
        public string AcStatus { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnDocYear always has a value, while AnDocNo may be null.
        /// </summary>
        public int AnDocYear { get; set; }
        public int? AnDocNo { get; set; }
        public ICollection<THeCashRegItem> THeCashRegItem { get; set; }
    }
}
