/*
 * Request to split a pay order into an original and a copy, each with its own amount and optional
 * due date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderSplitRequest
    {
        public decimal OriginalAmount { get; set; }
        public DateTime? OriginalDateDue { get; set; }
        public decimal CopyAmount { get; set; }
        public DateTime? CopyDateDue { get; set; }
        /// <summary>
        /// A flag that applies to the copy only.
        /// </summary>
        public bool CopyGoesToPayment { get; set; }
    }
}
