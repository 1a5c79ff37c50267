/*
 * Collects issued-invoice print filters as plain properties: string selectors for item set,
 * warehouse, buyers, staff, orders, categories, department, payment and price types and district,
 * plus a CrossSection flag. Date filters come in nullable pairs, each bound optional on its own.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class IssuedInvoiceBillingPrintModel
    {
        public string PrintType { get; set; }

        public string DocType { get; set; }

        public string SetOfItem { get; set; }

        public string Warehouse { get; set; }

        public string Ident { get; set; }

        public string ENU { get; set; }

        public string Buyers { get; set; }

        public string Referent { get; set; }

        public string Clerk { get; set; }

        public string Order { get; set; }

        public string OrderForm { get; set; }

        public string BuyerType { get; set; }

        public string Status { get; set; }

        public string PrimaryCategoryId { get; set; }

        public string SecondaryCategoryId { get; set; }

        public string Department { get; set; }

        public string PaymentType { get; set; }

        public string PriceType { get; set; }

        public string District { get; set; }

        public bool CrossSection { get; set; }

        /// <summary>
        /// Each pair below is independent; a null bound is simply absent, never default(DateTime).
        /// </summary>
        public DateTime? DeliveryNoteFrom { get; set; }

        public DateTime? DeliveryNoteTo { get; set; }

        public DateTime? BillFrom { get; set; }

        public DateTime? BillTo { get; set; }

        public DateTime? DueDateFrom { get; set; }

        public DateTime? DueDateTo { get; set; }

        public DateTime? VatDateFrom { get; set; }

        public DateTime? VatDateTo { get; set; }

        /// <summary>
        /// A general date range, separate from the delivery-note, bill, due and VAT ranges above.
        /// </summary>
        public DateTime? DateTo { get; set; }

        public DateTime? DateFrom { get; set; }
    }
}
