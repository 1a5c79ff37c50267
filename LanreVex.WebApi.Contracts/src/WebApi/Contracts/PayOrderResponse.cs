/*
 * Describes one pay order row. It holds keys and views, bank, document type, and approval,
 * document and due dates. It also holds place, subject data, payment purpose, amount, currency,
 * type, status, priority, grouping, two designations, created and modified times and the bank
 * name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderResponse
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcKeyLinkView { get; set; }
        /// <summary>
        /// BankNo is nullable here but a non-nullable int in PayOrderSearchModel.
        /// </summary>
        public int? BankNo { get; set; }
        public string DocType { get; set; }
        public DateTime? DateApprove { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateDue { get; set; }
        public string Place { get; set; }
        public string Subject { get; set; }
        public string SubjectAddress { get; set; }
        public string SubjectTrn { get; set; }
        public string PayPurpose { get; set; }
        public string Name2 { get; set; }
        /// <summary>
        /// Amount is nullable, so a missing amount is null rather than 0.
        /// </summary>
        public decimal? Amount { get; set; }
        public string Currency { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Priority { get; set; }
        public string Grouped { get; set; }
        public string Designation1 { get; set; }
        public string Designation2 { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string LnkKey { get; set; }
        public string BankName { get; set; }
    }
}
