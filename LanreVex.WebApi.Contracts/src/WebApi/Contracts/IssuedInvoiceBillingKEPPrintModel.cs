/*
 * Print options for issued invoice billing. String selectors cover document type, item set,
 * warehouse, point of sale, status, date option, price, payment and procurement types, alongside
 * an optional DateFrom and DateTo range. Both bool switches read false when not set.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class IssuedInvoiceBillingKEPPrintModel
    {
        public string PrintType { get; set; }
        public string DocType { get; set; }
        public string SetOfItem { get; set; }
        public string Warehouse { get; set; }
        public string ObjectPointOfSale { get; set; }
        public string Status { get; set; }
        public string DateOption { get; set; }
        public string PriceType { get; set; }
        public string SearchPriceType { get; set; }
        public string DocTypeNegProcurement { get; set; }
        public string PaymentType { get; set; }
        public bool MergeInvoices { get; set; }
        public bool CollectiveDocumentsOnly { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? DateFrom { get; set; }
    }
}
