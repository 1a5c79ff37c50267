/*
 * Flat row shapes for sales and receipt reports: issued bills grouped by category, cashier or
 * item, bill lines and bill totals, cash-register payments, and received documents as lines and as
 * headers. None of these classes refers to another or holds any logic. Each is a bag of values
 * that a report query fills and a display reads. Money and quantities are float, double or decimal
 * depending on the class, so code that combines two classes needs explicit conversions.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;

    public class IssuedBillsByCategories
    {
        public string CategoryName { get; set; }
        public double Quantity { get; set; }
        public double ValueWithoutTax { get; set; }
        /// <summary>
        /// ValueWithTax is decimal, while Quantity and ValueWithoutTax are double. Getting the tax
        /// by subtracting one from the other needs a cast, because C# has no implicit conversion
        /// between double and decimal.
        /// </summary>
        public decimal ValueWithTax { get; set; }
    }

    public class IssuedBillsByCashiers
    {
        public string CashierName { get; set; }
        /// <summary>
        /// Unlike the other grouped rows, all three numbers here are nullable. Lifted arithmetic
        /// turns the result null when either side is null (5 + null is null), so one empty row
        /// makes a hand-summed total null. Enumerable.Sum skips nulls instead.
        /// </summary>
        public Nullable<int> Quantity { get; set; } 
        public Nullable<decimal> ValueWithoutTax { get; set; }
        public Nullable<decimal> ValueWithTax { get; set; }
    }

    public class IssuedBillsByItems
    {
        public string ProductName { get; set; }
        public double Quantity { get; set; }
        public string Taxes { get; set; }
        public decimal ValueWithTax { get; set; }
    }

    public class IssuedBillsDetailed
    {
        public string InvoiceRef { get; set; }
        public string AcDocType { get; set; }
        public System.DateTime IssuedDate { get; set; }
        public string PartnerName { get; set; }
        /// <summary>
        /// IsPartnerVAT is a string rather than a bool, so tests must compare its text. IsInPdv
        /// below is a real bool.
        /// </summary>
        public string IsPartnerVAT { get; set; }
        public string PartnerVAT { get; set; }
        public string Cashier { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// A float keeps about seven significant digits. From 16,777,216 upward it cannot even hold
        /// every whole number, so large quantities and amounts get rounded.
        /// </summary>
        public float Quantity { get; set; }
        public float Price { get; set; }
        public float PriceWithTax { get; set; }
        public float ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
        public string TaxFactor { get; set; }
        public double TaxValue { get; set; }
        public string Note { get; set; }
        public string ItemNote { get; set; }
        public bool IsInPdv { get; set; }
    }

    public class IssuedBillsSummary
    {
        public int InvoiceId { get; set; }
        public string InvoiceRef { get; set; }
        public string AcDocType { get; set; }
        public System.DateTime IssuedDate { get; set; }
        public string PartnerName { get; set; }
        public string IsPartnerVAT { get; set; }
        public string PartnerVAT { get; set; }
        public float TotalAmount { get; set; }
        public float TotalTax { get; set; }
        public float TotalAmountWithTax { get; set; }
        /// <summary>
        /// Fiscalized is an int, not a bool, and nothing here limits it to 0 and 1.
        /// </summary>
        public int Fiscalized { get; set; }
    }

    public class ReceivedCashDocuments
    {
        public string PaymentName { get; set; }
        public string AcDocType { get; set; }
        public double Amount { get; set; }
        public int JournalId { get; set; }
        public System.DateTime CashregOpen { get; set; }
        public System.DateTime CashregClose { get; set; }
        public System.DateTime Date { get; set; }
        public string Shift { get; set; }
        public int JournalNum { get; set; }
    }

    public class ReceivedDocumentsDetailed
    {
        public string InvoiceRef { get; set; }
        public string AcDocType { get; set; }
        public System.DateTime IssuedDate { get; set; }
        public string PartnerName { get; set; }
        public string ProductName { get; set; }
        public float Quantity { get; set; }
        public float Price { get; set; }
        public float PriceWithTax { get; set; }
        public float ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
        public string TaxFactor { get; set; }
        public double TaxValue { get; set; }
        public string Note { get; set; }
        public Nullable<System.DateTime> NoteDate { get; set; }
    }

    public class ReceivedDocuments
    {
        public string InvoiceRef { get; set; }
        public string AcDocType { get; set; }
        public System.DateTime IssuedDate { get; set; }
        public string PartnerName { get; set; }
        public string User { get; set; }
        /// <summary>
        /// These totals are nullable floats, so a missing total is null rather than 0 and must be
        /// handled before any arithmetic.
        /// </summary>
        public Nullable<float> TotalAmount { get; set; }
        public Nullable<float> TotalTax { get; set; }
        public Nullable<float> TotalAmountWithTax { get; set; }
        public Nullable<float> Discount { get; set; }
        public Nullable<int> ExchangePackageId { get; set; }
    }
}
