/*
 * Shapes for a cash transactions report. CashReportDb mirrors a row as read, keyed by a Guid.
 * CashReportResponse repeats most of its columns for the client, swaps acCurrency for Currency,
 * and adds Saldo and SubjectOrPaymentMethod. The sealed classes hold only string or int constants:
 * document status codes, transaction type codes and two selector values.
 * CashTransactionsReportTotals carries the summary sums and their currency.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public sealed class CashRegDocStatus
    {
        /// <summary>
        /// Single-letter status codes. "P" here has the same value as CashTransactionType.Receipt,
        /// so a bare "P" only makes sense in its field's context.
        /// </summary>
        public const string Uncomfirmed = "N";
        public const string Confirmed = "P";
    }

    public class CashReportDb
    {
        public Guid Id { get; set; }
        public string acCurrency { get; set; }
        public string acKey { get; set; }
        public DateTime adDate { get; set; }
        public string acSubject { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        public int anClerk { get; set; }
        public string acType { get; set; }
        public int? anQIdGDPRLogS { get; set; }
        public int anNo { get; set; }
        public string acAcct { get; set; }
        public string acName { get; set; }
        public string acPayMethod { get; set; }
        public string acLinkDoc { get; set; }
        public decimal anAmount { get; set; }
        public string acBank { get; set; }
        public string acBnkAcct1 { get; set; }
        public string acSetOf { get; set; }
        public string NacinPlacNaziv { get; set; }
        public decimal Prejemek { get; set; }
        public decimal Izdatek { get; set; }
        public string acUserId { get; set; }
        public string acWorker { get; set; }
    }

    /// <summary>
    /// Two integer selector values, PaymentMethod = 1 and Subject = 2. They name the same two
    /// choices that the response field SubjectOrPaymentMethod combines.
    /// </summary>
    public class CashReportDDW
    {
        public const int PaymentMethod = 1;
        public const int Subject = 2;
    }

    public class CashReportResponse
    {
        public string Currency { get; set; }
        public string acKey { get; set; }
        public DateTime adDate { get; set; }
        public string acSubject { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        public int anClerk { get; set; }
        public string acType { get; set; }
        /// <summary>
        /// This is non-nullable here but nullable on CashReportDb. Copying a row with a null value
        /// needs an explicit choice, such as 0.
        /// </summary>
        public int anQIdGDPRLogS { get; set; }
        public int anNo { get; set; }
        public string acAcct { get; set; }
        public string acName { get; set; }
        public string acPayMethod { get; set; }
        public string acLinkDoc { get; set; }
        public decimal anAmount { get; set; }
        public string acBank { get; set; }
        public string acBnkAcct1 { get; set; }
        public string acSetOf { get; set; }
        public string NacinPlacNaziv { get; set; }
        public decimal Prejemek { get; set; }
        public decimal Izdatek { get; set; }
        public string acUserId { get; set; }
        public string acWorker { get; set; }
        public decimal Saldo { get; set; }
        public string SubjectOrPaymentMethod { get; set; }
    }

    public class CashTransactionsReportTotals
    {
        public decimal ReceiptSum { get; set; }
        public decimal ExpenditureSum { get; set; }
        public decimal TotalSum { get; set; }
        public string Currency { get; set; }
    }

    /// <summary>
    /// Transaction kind codes: "P" and "I" are one letter, while "CR" is two.
    /// </summary>
    public sealed class CashTransactionType
    {
        public const string Receipt = "P";
        public const string Disbursement = "I";
        public const string CashReport = "CR";
    }
}
