/*
 * One row of issued bills grouped by category, with item name and type, summed quantity, and
 * totals without VAT, with VAT and of VAT alone.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsByCategoryResponse
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal TotalPriceWithVAT { get; set; }
        public decimal TotalVAT { get; set; }
    }
}
