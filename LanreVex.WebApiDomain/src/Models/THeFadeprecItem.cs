/*
 * Row of depreciation and revaluation figures for an AcInventNum: debit and credit account codes
 * for several entry kinds, old and new acquisition and write-off values, coefficients, day and
 * month counts, and twelve numbered amounts each for revaluation and depreciation. No key or
 * navigation attributes are declared, and every money and coefficient field is decimal.
 */
#nullable disable
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFadeprecItem
    {
        public string AcKey { get; set; }
        public string AcInventNum { get; set; }
        public string AcAcct { get; set; }
        public string AcAcctDeprDb { get; set; }
        public string AcAcctDeprCr { get; set; }
        public string AcAcctRevalDb { get; set; }
        public string AcAcctRevalCr { get; set; }
        public decimal AnOldRevAcqVal { get; set; }
        public decimal AnOldRevWrtOff { get; set; }
        /// <summary>
        /// AnNumMonths, AnDaysDeprec and AnDaysRev are plain ints, so a new row starts them at 0
        /// rather than null.
        /// </summary>
        public int AnNumMonths { get; set; }
        public decimal AnCoefReval { get; set; }
        public decimal AnCoefDeprec { get; set; }
        public int AnDaysDeprec { get; set; }
        public decimal AnDeprecAcq { get; set; }
        public decimal AnDeprecWrtOff { get; set; }
        public decimal AnDeprecMin { get; set; }
        public decimal AnDeprecFunc { get; set; }
        public decimal AnDeprecAcclr { get; set; }
        public int AnDaysRev { get; set; }
        public decimal AnRevAcqVal { get; set; }
        public decimal AnRevDeprec { get; set; }
        public decimal AnRevWrtOff { get; set; }
        public string AcStatus { get; set; }
        public string AcDeprecGrp { get; set; }
        public string AcDept { get; set; }
        /// <summary>
        /// The four period dates are nullable, while AnMonthStart and AnMonthEnd below are
        /// non-nullable ints.
        /// </summary>
        public DateTime? AdDateRevalFrom { get; set; }
        public DateTime? AdDateRevalTo { get; set; }
        public DateTime? AdDateDeprecStart { get; set; }
        public DateTime? AdDateDeprecEnd { get; set; }
        public int AnMonthStart { get; set; }
        public int AnMonthEnd { get; set; }
        public string AcType { get; set; }
        /// <summary>
        /// AnRevMn01 to AnRevMn12 are twelve separate properties, not an array; code that fills or
        /// sums them by slot must name each one, for example AnRevMn03 for the third.
        /// </summary>
        public decimal AnRevMn01 { get; set; }
        public decimal AnRevMn02 { get; set; }
        public decimal AnRevMn03 { get; set; }
        public decimal AnRevMn04 { get; set; }
        public decimal AnRevMn05 { get; set; }
        public decimal AnRevMn06 { get; set; }
        public decimal AnRevMn07 { get; set; }
        public decimal AnRevMn08 { get; set; }
        public decimal AnRevMn09 { get; set; }
        public decimal AnRevMn10 { get; set; }
        public decimal AnRevMn11 { get; set; }
        public decimal AnRevMn12 { get; set; }
        /// <summary>
        /// AnDeprec01 to AnDeprec12 follow the same twelve-slot layout as the revaluation columns,
        /// one property per numbered slot.
        /// </summary>
        public decimal AnDeprec01 { get; set; }
        public decimal AnDeprec02 { get; set; }
        public decimal AnDeprec03 { get; set; }
        public decimal AnDeprec04 { get; set; }
        public decimal AnDeprec05 { get; set; }
        public decimal AnDeprec06 { get; set; }
        public decimal AnDeprec07 { get; set; }
        public decimal AnDeprec08 { get; set; }
        public decimal AnDeprec09 { get; set; }
        public decimal AnDeprec10 { get; set; }
        public decimal AnDeprec11 { get; set; }
        public decimal AnDeprec12 { get; set; }
        public string AcTypOfEntry { get; set; }
        public int AnNo { get; set; }
        public string AcAcctDb { get; set; }
        public string AcAcctCr { get; set; }
        /// <summary>
        /// AcAcctReinf and AcAcctSuppr each come as Db, Cr and Blnc triples, unlike the Db/Cr pairs
        /// above.
        /// </summary>
        public string AcAcctReinfDb { get; set; }
        public string AcAcctReinfCr { get; set; }
        public string AcAcctReinfBlnc { get; set; }
        public string AcAcctSupprDb { get; set; }
        public string AcAcctSupprCr { get; set; }
        public string AcAcctSupprBlnc { get; set; }
        /// <summary>
        /// Here the Ins/Chg times and users are nullable, unlike the decimal and int figures above.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
    }
}
