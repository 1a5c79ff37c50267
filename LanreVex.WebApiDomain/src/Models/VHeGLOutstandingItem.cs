/*
 * Holds one ledger item row joined with its subject's address and contact details, clerk and
 * worker assignments, link keys and balances. It is a plain record with no logic, so signs and
 * balance totals come from whatever query fills it.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;

    public partial class VHeGLOutstandingItem
    {
        public string AcKey { get; set; } = null!;
        public string AcPrimCurrency { get; set; } = null!;
        public DateTime AdDate { get; set; }
        public string? AcDocTypeTrans { get; set; }
        public int AnNo { get; set; }
        public string AcSubject { get; set; } = null!;
        public string? AcAcct { get; set; }
        public string? AcLinkDoc { get; set; }
        public string? AcDept { get; set; }
        public string? AcCostDrv { get; set; }
        public string AcDoc { get; set; } = null!;
        public DateTime? AdDateDue { get; set; }
        public DateTime AdDateDoc { get; set; }
        public string? AcForeignDoc { get; set; }
        public string? AcNote { get; set; }
        /// <summary>
        /// Debit and credit come in two non-nullable pairs, AnDebit/AnCredit and
        /// AnValDebit/AnValCredit, next to AcCurrency and AnFxrate. Nothing here converts between
        /// them, so each pair holds exactly what was loaded.
        /// </summary>
        public decimal AnDebit { get; set; }
        public decimal AnCredit { get; set; }
        public string AcCurrency { get; set; } = null!;
        public decimal AnFxrate { get; set; }
        public decimal AnValDebit { get; set; }
        public decimal AnValCredit { get; set; }
        /// <summary>
        /// Unlike the debit and credit amounts, the three balance fields are nullable, so a missing
        /// balance reads as null rather than 0.
        /// </summary>
        public decimal? AnBalanceRec { get; set; }
        public decimal? Balance { get; set; }
        public decimal? BalanceVal { get; set; }
        public string? AcName2 { get; set; }
        public string? AcName3 { get; set; }
        public string? AcAddress { get; set; }
        public string? AcPhone { get; set; }
        public string? AcPost { get; set; }
        public string? AcCountry { get; set; }
        public string? AcSKIS { get; set; }
        public string? AcSKIS2 { get; set; }
        public string? AcCity { get; set; }
        public string? AcContact { get; set; }
        public int Anpackage { get; set; }
        public string AcSubjAcct { get; set; } = null!;
        public string? AcMarked { get; set; }
        public int? AnNoteClerkMove { get; set; }
        public int? AnClerk { get; set; }
        public int? AnBuyerClerk { get; set; }
        public int? AnSuppClerk { get; set; }
        public string? AcWorkerMove { get; set; }
        public string? AcWorkerMoveID { get; set; }
        public string? AcWorkerClerkMove { get; set; }
        public string? AcWorkerClerkMoveID { get; set; }
        /// <summary>
        /// AdDateDueOI and AdDateDocOI follow the same nullability as AdDateDue and AdDateDoc: the
        /// due date may be null, but the document date may not.
        /// </summary>
        public DateTime? AdDateDueOI { get; set; }
        public DateTime AdDateDocOI { get; set; }
        public string? AcLinkDocIO { get; set; }
        public string? AcLnkKeyMove { get; set; }
        public int? AnStatus { get; set; }
        public string? AcLnkKey { get; set; }
        public string AcDocType { get; set; } = null!;
        public int? AnTypeOI { get; set; }
        public int AnQIdGDPRLogS { get; set; }
        public string? AcContraAcct { get; set; }
        public string? AcFormatedKey { get; set; }
    }

}
