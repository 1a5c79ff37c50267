/*
 * Per-clerk totals of issued bills, and the matching request that extends PaMoveListRequest.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsByClerkResponse
    {
        public string ClerkName { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal TotalPriceWithVAT { get; set; }
        public decimal TotalVAT { get; set; }
    }

    public class IssuedBillsByClerkRequest : PaMoveListRequest
    {
        /// <summary>
        /// Nullable&lt;Int32&gt; is the same type as int?, so null leaves the clerk filter unset.
        /// </summary>
        public Nullable<Int32> ClerkId { get; set; }
    }
}
