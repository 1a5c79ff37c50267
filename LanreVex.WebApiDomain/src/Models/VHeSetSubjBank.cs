/*
 * Holds one bank-account row for a subject, numbered by AnNo within AcSubject. Account number
 * parts, IBAN, prefix, SWIFT and reference codes are stored as independent strings. Nothing in the
 * class joins or cross-checks them, so keeping AcIBAN consistent with the numbered parts is up to
 * whoever writes the row.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetSubjBank
    {
        public string AcSubject { get; set; }
        public string AcType { get; set; }
        public int AnNo { get; set; }
        public string AcBank { get; set; }
        /// <summary>
        /// AcBnkAcctNo1, 2, 3 and 23 are separate strings; the class builds no combined number from
        /// them.
        /// </summary>
        public string AcBnkAcctNo2 { get; set; }
        public string AcBnkAcctNo3 { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcBnkAcctNo1 { get; set; }
        public string AcBnkAcctNo23 { get; set; }
        public string AcNote { get; set; }
        public string AcDefault { get; set; }
        public string AcDocType { get; set; }
        public string AcAcctCR { get; set; }
        public string AcIBANprefix { get; set; }
        /// <summary>
        /// Status flags such as AcBlocked and AcDefault are strings, so callers compare text
        /// values.
        /// </summary>
        public string AcBlocked { get; set; }
        public string AcUPNReference { get; set; }
        public string AcUpnRFCode { get; set; }
        public string AcSWIFTCode { get; set; }
        public string AcIBAN { get; set; }
        public string AcInputAccount { get; set; }
        public string AcBudgetUserAccount { get; set; }
        public string AcInputCode { get; set; }
        /// <summary>
        /// Kept alongside AcIBANprefix and AcIBAN as plain text; the class applies neither one to
        /// the other.
        /// </summary>
        public string AcInclIBANPrfx { get; set; }
        public string AcCurrency { get; set; }
    }
}
