/*
 * Summary row for an issued bill; its BillTax entries carry an InvoiceId and break the bill's tax
 * down by reference and factor.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsSummaryData
    {
        public int Id { get; set; }
        public string? InvoiceRef { get; set; }
        public string? DocType { get; set; }
        public string? IssuedDate { get; set; }
        public string? PartnerName { get; set; }
        public bool IsPartnerVAT { get; set; }
        public string? PartnerVAT { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public bool Fiscalized { get; set; }
        /// <summary>
        /// Starts as null rather than an empty list, so readers must check it before they iterate.
        /// </summary>
        public List<BillTax>? Taxes { get; set; } = null;
        /// <summary>
        /// These sums are double, unlike the decimal totals above, so they can differ from those
        /// totals by rounding.
        /// </summary>
        public double SumAmount { get; set; }
        public double SumVat { get; set; }
        public double SumAmountWithVat { get; set; }
    }

    public class BillTax
    {
        public string? TaxRef { get; set; }
        public decimal TaxFactor { get; set; }
        public int InvoiceId { get; set; }
        public decimal TaxValue { get; set; }
    }
}
