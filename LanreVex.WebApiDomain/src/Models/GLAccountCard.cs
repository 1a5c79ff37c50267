/*
 * Holds one general-ledger line as a flat record: document references, account and contra account,
 * subject, debit and credit amounts with currency and rate fields, department, cost driver, and
 * due and VAT dates. It has no behaviour. Id is the only value-type property that cannot be null,
 * and it reads as Guid.Empty until a caller sets it.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public class GLAccountCard
    {

        public Guid Id { get; set; }
        /// <summary>
        /// Each property initialised to null starts unset, just as an uninitialised reference or
        /// nullable property would, so callers should treat null as "not supplied".
        /// </summary>
        public string acKey { get; set; } = null;
        public DateTime? adDate { get; set; } = null;
        public string acShortDocName { get; set; } = null;

        public string acName2 { get; set; } = null;
        public string acName3 { get; set; } = null;
        public int? anNo { get; set; } = null;
        public string acAcct { get; set; } = null;
        public string acName { get; set; } = null;
        public string acContraAcct { get; set; } = null;
        public string acSubject { get; set; }

        public string acDoc { get; set; } = null;
        public DateTime? adDateDoc { get; set; } = null;
        public string acLinkDoc { get; set; } = null;

        public string acNote { get; set; } = null;
        public string acCurrency { get; set; } = null;
        public decimal? anFxRate { get; set; } = null;
        /// <summary>
        /// anDebit and anCredit have no initialiser, but as nullable decimals they still start as
        /// null like their neighbours.
        /// </summary>
        public decimal? anDebit { get; set; }
        public decimal? anCredit { get; set; }
        public string acDept { get; set; } = null;
        public string acCostDrv { get; set; } = null;

        public string acForeignDoc { get; set; } = null;
        public DateTime? adDateDue { get; set; } = null;
        public DateTime? adDateVAT { get; set; } = null;
        public string acPrimCurrency { get; set; } = null;
        public decimal? anValDebit { get; set; }
        public decimal? anValCredit { get; set; }
        public int? anClerk { get; set; } = null;
        public string acKeyView { get; set; }
        public int? anSection { get; set; } = null;
        public string acFormName { get; set; } = null;
        public int? anNoByYear { get; set; } = null;
        public int? anQIdGDPRLogS { get; set; } = null;


    }
}
