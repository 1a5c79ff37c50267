/*
 * Report row for a category, with a code and a name, a decimal quantity that can hold fractions,
 * three decimal amounts and a type string.
 */
using System;

namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsByCategoriesData
    {
        public string? Category { get; set; }
        public string? CategoryName { get; set; }
        public decimal Quantity { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal ValueWithTax { get; set; }
        public string? Type { get; set; }
    }
}
