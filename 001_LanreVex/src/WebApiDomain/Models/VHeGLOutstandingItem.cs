/*
 * Holds one outstanding-item row that combines posting data (amounts, rates, documents) with
 * subject contact fields and with clerk and worker references. The amounts and the main dates are
 * non-nullable, so a missing value defaults to 0 or DateTime.MinValue. The three balance figures
 * and several clerk ids are nullable. No property is computed from another, so balances are
 * carried exactly as delivered.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeGLOutstandingItem
    {
        public string AcKey { get; set; }
        public string AcPrimCurrency { get; set; }
        public DateTime AdDate { get; set; }
        public string AcDocTypeTrans { get; set; }
        public int AnNo { get; set; }
        public string AcSubject { get; set; }
        public string AcAcct { get; set; }
        public string AcLinkDoc { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        public string AcDoc { get; set; }
        /// <summary>
        /// AdDateDue is nullable while AdDateDoc below is not, so code that compares due and
        /// document dates must handle a missing due date.
        /// </summary>
        public DateTime? AdDateDue { get; set; }
        public DateTime AdDateDoc { get; set; }
        public string AcForeignDoc { get; set; }
        public string AcNote { get; set; }
        public decimal AnDebit { get; set; }
        public decimal AnCredit { get; set; }
        public string AcCurrency { get; set; }
        public decimal AnFxrate { get; set; }
        public decimal AnValDebit { get; set; }
        public decimal AnValCredit { get; set; }
        /// <summary>
        /// These three stay null when not supplied, unlike the non-nullable debit and credit
        /// amounts above, so any sum over them needs null handling.
        /// </summary>
        public decimal? AnBalanceRec { get; set; }
        public decimal? Balance { get; set; }
        public decimal? BalanceVal { get; set; }
        public string AcName2 { get; set; }
        public string AcName3 { get; set; }
        public string AcAddress { get; set; }
        public string AcPhone { get; set; }
        public string AcPost { get; set; }
        public string AcCountry { get; set; }
        public string AcSKIS { get; set; }
        public string AcSKIS2 { get; set; }
        public string AcCity { get; set; }
        public string AcContact { get; set; }
        public int Anpackage { get; set; }
        public string AcSubjAcct { get; set; }
        public string AcMarked { get; set; }
        public int? AnNoteClerkMove { get; set; }
        public int? AnClerk { get; set; }
        public int? AnBuyerClerk { get; set; }
        public int? AnSuppClerk { get; set; }
        public string AcWorkerMove { get; set; }
        public string AcWorkerMoveID { get; set; }
        public string AcWorkerClerkMove { get; set; }
        public string AcWorkerClerkMoveID { get; set; }
        /// <summary>
        /// AdDateDueOI may be null, but AdDateDocOI always holds a date, matching the pattern of
        /// AdDateDue and AdDateDoc.
        /// </summary>
        public DateTime? AdDateDueOI { get; set; }
        public DateTime AdDateDocOI { get; set; }
        public string AcLinkDocIO { get; set; }
        public string AcLnkKeyMove { get; set; }
        public int? AnStatus { get; set; }
        public string AcLnkKey { get; set; }
        public string AcDocType { get; set; }
        public int? AnTypeOI { get; set; }
        public int AnQIdGDPRLogS { get; set; }
        public string AcContraAcct { get; set; }
        public string AcFormatedKey { get; set; }
    }
}
