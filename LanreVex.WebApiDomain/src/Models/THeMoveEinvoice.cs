/*
 * Holds one set of THeMoveEinvoice data identified by AnQid, with a date range, an export type,
 * reference numbers, a bank account, and user and time stamps. It refers to its record through
 * both AcKey and the nullable AnMoveQid. No navigation property is declared, so neither key is
 * resolved to an object here.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveEinvoice
    {
        public int AnQid { get; set; }
        public int? AnMoveQid { get; set; }
        public DateTime? AdCndateFrom { get; set; }
        public DateTime? AdCndateTo { get; set; }
        public string AcKey { get; set; }
        public string AceInvoiceExportType { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcOriginatorDocRef { get; set; }
        public string AcOrderRef { get; set; }
        public string AcProjectRef { get; set; }
        public string AcContractRef { get; set; }
        public string AcRotationNumber { get; set; }
        public string AcObjectNo { get; set; }
        public string AcBnkAcctNo { get; set; }
        public string AcDespatchDocRef { get; set; }
    }
}
