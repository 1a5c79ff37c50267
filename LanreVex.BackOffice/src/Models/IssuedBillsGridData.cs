/*
 * Defines two flat row shapes for lists of issued bills: a summary row, and a detailed row that
 * adds product, quantity, issuer and discount fields. Both are made only of auto-properties, with
 * no validation or computation. Dates travel as strings while amounts stay decimal, so whatever
 * fills a row decides the date format.
 */
namespace LanreVex.BackOffice.Models
{
    public class IssuedBillsGridData
    {
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        /// <summary>
        /// Price, PriceWithVAT and VAT are separate settable values; nothing here derives one from
        /// the others, so whoever fills the row must keep them consistent.
        /// </summary>
        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal VAT { get; set; }

        /// <summary>
        /// Date, InvoiceDate, ExpiryDate and PaymentDate are strings, not DateTime, so sorting or
        /// comparing them follows text order unless the caller parses them first.
        /// </summary>
        public string Date { get; set; }

        public string InvoiceDate { get; set; }

        public string ExpiryDate { get; set; }

        public string PaymentDate { get; set; }

        public string Credited { get; set; }

        public string Order { get; set; }

        public string Department { get; set; }

        public string Sales { get; set; }

        public string OrderForm { get; set; }

        public string DocType { get; set; }

        public bool IsFiscalized { get; set; }

        /// <summary>
        /// CalcValue is a plain decimal that this class never computes; it reads as zero unless
        /// assigned.
        /// </summary>
        public decimal CalcValue { get; set; }

        public string Protocol { get; set; }
    }

    /// <summary>
    /// Wider row with the same key, price and date fields, plus receiver and issuer names,
    /// quantity, product fields, VAT percent, discounts, and cancellation and fiscal data.
    /// </summary>
    public class IssuedBillsDetailedGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string ReceiverName { get; set; }
        public string Issuer { get; set; }
        public string IssuerName { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        /// <summary>
        /// TotalPrice and TotalPriceWithVAT are stored independently of Price, Quantity and VAT; no
        /// multiplication happens here.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public decimal TotalPriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal VATPrice { get; set; }
        public decimal Quantity { get; set; }
        public string Date { get; set; }
        public string InvoiceDate { get; set; }
        public string ExpiryDate { get; set; }
        public string PaymentDate { get; set; }
        public string DocType { get; set; }
        public string Ident { get; set; }
        public string ProductName { get; set; }
        public decimal VatPercent { get; set; }
        public string FiscalNum { get; set; }
        public string MeasurementUnit { get; set; }
        public decimal Rabate { get; set; }
        public decimal Discount { get; set; }
        public bool IsFiscalized { get; set; }
        /// <summary>
        /// The RB totals sit beside TotalPrice and TotalPriceWithVAT as separate values, and the
        /// class does not relate the two pairs.
        /// </summary>
        public decimal TotalPriceRB { get; set; }
        public decimal TotalPriceWithVATRB { get; set; }
        public bool IsCanceled { get; set; }
        public string FiscalCode { get; set; }
        public string Protocol { get; set; }
    }
}
