/*
 * Shapes for gathering invoices. AddingMassGatherData bundles invoice headers with item lines, and
 * both of those types carry an AcKey string.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class AddingMassGatherData
    {
        /// <summary>
        /// Both lists default to null, not empty.
        /// </summary>
        public List<BasicInvoiceData> InvoiceData { get; set; }
        public List<BasicInvoiceIdentData> Idents { get; set; }
    }

    public class BasicInvoiceData
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
        public decimal ForPay { get; set; }
        public System.DateTime Date { get; set; }
    }

    /// <summary>
    /// Item line with quantity, price, rebate and stock price as decimals. No totals are computed
    /// here.
    /// </summary>
    public class BasicInvoiceIdentData
    {
        public string AcKey { get; set; }
        public string Marked { get; set; }
        public string Type { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public string Um { get; set; }
        public string Note { get; set; }
        public int AnNo { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Rebate { get; set; }
        public decimal StockPrice { get; set; }
    }
}
