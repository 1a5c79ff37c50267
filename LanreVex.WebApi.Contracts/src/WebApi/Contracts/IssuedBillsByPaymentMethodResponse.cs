/*
 * Per-payment-method totals of issued bills, plus a PaMoveListRequest subclass whose
 * PaymentMethodId filter is left unset when null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsByPaymentMethodResponse
    {
        public string PaymentMethod { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// These are named ValueWithoutTax and ValueWithVAT, where the other issued-bills rows use
        /// TotalPrice and TotalPriceWithVAT.
        /// </summary>
        public decimal ValueWithoutTax { get; set; }
        public decimal ValueWithVAT { get; set; }
        public decimal TotalVAT { get; set; }
    }

    public class IssuedBillsByPaymentMethodRequest : PaMoveListRequest
    {
        public Nullable<Int32> PaymentMethodId { get; set; }
    }
}
