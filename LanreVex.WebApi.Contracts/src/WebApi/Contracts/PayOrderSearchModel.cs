/*
 * Paged search for pay orders by subject, bank, three date ranges, an amount range, place,
 * currency and priority, plus a date format.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderSearchModel : PagedRequest
    {
        public string Subject { get; set; }
        public int BankNo { get; set; }
        /// <summary>
        /// The From/To dates are non-nullable and default to DateTime.MinValue when unset; the
        /// amount bounds default to 0.
        /// </summary>
        public DateTime DateApproveFrom { get; set; }
        public DateTime DateApproveTo { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public DateTime DateDueFrom { get; set; }
        public DateTime DateDueTo { get; set; }
        public string Place { get; set; }
        public decimal AmountFrom { get; set; }
        public decimal AmountTo { get; set; }
        public string Currency { get; set; }
        public string Priority { get; set; }
        public string DateFormat { get; set; }
    }
}
