/*
 * Holds one account-card row as a flat set of settable properties with no behaviour. Every field
 * except Id is nullable or a string, so a value that was never filled reads back as null rather
 * than as a default.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class GLAccountCard
    {
        /// <summary>
        /// Id is the only non-nullable member, so it holds a value even when it is never assigned.
        /// </summary>
        public Guid Id { get; set; }
        public string acKey { get; set; }
        public DateTime? adDate { get; set; }
        public string acShortDocName { get; set; }
        public string acName2 { get; set; }
        public string acName3 { get; set; }
        public int? anNo { get; set; }
        public string acAcct { get; set; }
        public string acName { get; set; }
        public string acContraAcct { get; set; }
        public string acSubject { get; set; }
        public string acDoc { get; set; }
        public DateTime? adDateDoc { get; set; }
        public string acLinkDoc { get; set; }
        public string acNote { get; set; }
        public string acCurrency { get; set; }
        public decimal? anFxRate { get; set; }
        /// <summary>
        /// No property is derived from another. Each debit and credit pair and anFxRate are filled
        /// on their own, so whoever sets anDebit and anValDebit has to keep them consistent.
        /// </summary>
        public decimal? anDebit { get; set; }
        public decimal? anCredit { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        public string acForeignDoc { get; set; }
        public DateTime? adDateDue { get; set; }
        public DateTime? adDateVAT { get; set; }
        public string acPrimCurrency { get; set; }
        public decimal? anValDebit { get; set; }
        public decimal? anValCredit { get; set; }
        public int? anClerk { get; set; }
        public string acKeyView { get; set; }
        public int? anSection { get; set; }
        public string acFormName { get; set; }
        public int? anNoByYear { get; set; }
        public int? anQIdGDPRLogS { get; set; }

    }
}
