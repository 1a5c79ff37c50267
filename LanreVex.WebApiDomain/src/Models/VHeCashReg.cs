/*
 * One document row keyed by AcKey, with type, date, subject, department, payment method, clerk,
 * value, paid and refunded amounts, two referenced documents with their dates, currency, note,
 * status and audit stamps. The three amounts, AnState and AnQIdGDPRLogS are non-nullable, so they
 * read as zero when unset, while the dates and clerk may be null. AcLocked and AcNaturalPerson are
 * string flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VHeCashReg
    {
        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public string AcType { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcSubject { get; set; }
        public string AcDept { get; set; }
        public string AcPayMethod { get; set; }
        public int? AnClerk { get; set; }
        public decimal AnValue { get; set; }
        public decimal AnPaid { get; set; }
        public decimal AnRefund { get; set; }
        public string AcDoc1 { get; set; }
        public DateTime? AdDateDoc1 { get; set; }
        public string AcDoc2 { get; set; }
        public DateTime? AdDateDoc2 { get; set; }
        public string AcCurrency { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcNote { get; set; }
        public string AcKeyView { get; set; }
        public string AcStatus { get; set; }
        public string AcLocked { get; set; }
        public int AnState { get; set; }
        public int AnQIdGDPRLogS { get; set; }
        public string AcNaturalPerson { get; set; }
    }
}
