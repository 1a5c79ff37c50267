/*
 * One line of a journal, used for payment types, clerks, subjects, products, taxes and invoices
 * alike; only Price is required, and all other numbers are nullable.
 */
namespace LanreVex.WebApi.Contracts
{
    public class JournalItem
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal? Tax { get; set; }
        public decimal? PriceWithoutTax { get; set; }
        public decimal? ItemPrice { get; set; }
        public decimal? Quantity { get; set; }
        public string PayMethod { get; set; }
        public string SetOf { get; set; }
        public decimal? TaxBase { get; set; }
        public decimal? TaxValue { get; set; }
    }
}
