/*
 * Describes one outstanding item row. It holds document keys and dates, subject and account, debit
 * and credit in primary and foreign currency, balances, the subject's contact data, clerk ids and
 * linked movement data. Every member is a plain auto-property with no logic. Date, DateDoc and
 * DateDocOI are non-nullable and default to DateTime.MinValue when unset. The other dates, the
 * balances and the clerk ids are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class OutstandingItem
    {
        public int PackageId { get; set; }
        public string Key { get; set; }
        public string KeyView { get; set; }
        public string PrimCurrency { get; set; }
        public DateTime Date { get; set; }
        public string DocTypeTrans { get; set; }
        public int OrdinalNumber { get; set; }
        public string SubjectId { get; set; }
        public string Account { get; set; }
        public string LinkDoc { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public string Doc { get; set; }
        public DateTime? DateDue { get; set; }
        public DateTime DateDoc { get; set; }
        public string ForeignDoc { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Credit and Debit are decimals that default to zero, so a side left unset reads as 0.
        /// </summary>
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public string KeywordsNumber { get; set; }
        public string KeywordsNumber2 { get; set; }
        public string KeywordsNumber3 { get; set; }
        /// <summary>
        /// DebitString, DebitFormatted and DebitCurrency carry debit as text beside the numeric
        /// Debit; nothing here keeps them in step.
        /// </summary>
        public string DebitString { get; set; }
        public string DebitFormatted { get; set; }
        public string DebitCurrency { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// FxRate defaults to 0 when unset. ValDebit and ValCredit are separate values and are not
        /// derived here from Debit, Credit or FxRate.
        /// </summary>
        public decimal FxRate { get; set; }
        public decimal ValDebit { get; set; }
        public decimal ValCredit { get; set; }
        /// <summary>
        /// The three balances are nullable, so a missing balance is null rather than 0.
        /// </summary>
        public decimal? BalanceRec { get; set; }
        public decimal? Balance { get; set; }
        public decimal? BalanceVal { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Post { get; set; }
        public string Country { get; set; }
        public string SKIS { get; set; }
        public string SKIS2 { get; set; }
        public string City { get; set; }
        public string Contact { get; set; }
        public string SubjectAccount { get; set; }
        public string Marked { get; set; }
        public int? NoteClerkMove { get; set; }
        public int? Clerk { get; set; }
        public int? BuyerClerk { get; set; }
        public int? SuppClerk { get; set; }
        public string WorkerMove { get; set; }
        public string WorkerMoveID { get; set; }
        public string WorkerClerkMove { get; set; }
        public string WorkerClerkMoveID { get; set; }
        /// <summary>
        /// DateDueOI and DateDocOI are separate from DateDue and DateDoc; no code here links them.
        /// </summary>
        public DateTime? DateDueOI { get; set; }
        public DateTime DateDocOI { get; set; }
        public string LinkDocIO { get; set; }
        public string LinkKeyMove { get; set; }
        public int? Status { get; set; }
        public string LnkKey { get; set; }
        public string DocType { get; set; }
        public int? TypeOI { get; set; }
        public int QId { get; set; }
        public string ContraAccount { get; set; }
    }
}
