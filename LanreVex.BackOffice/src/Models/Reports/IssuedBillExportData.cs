/*
 * Row shapes for exporting issued-bill reports, one class per layout: by fiscal number, by
 * cashier, item, category and payment method, a document list, unconfirmed bills, and detailed
 * lines with or without a fiscal number. The DisplayName attributes carry the Slovenian column
 * captions as metadata only, so renaming a property leaves its caption unchanged. Dates are
 * strings, so they must be formatted before a row is built.
 */
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.ComponentModel;

namespace LanreVex.BackOffice.Models.Reports
{
    /// <summary>
    /// The same line columns as IssuedBillsDetailedExportData with FiscalNum first, but declared on
    /// its own, and it uses TotalPrice where the detailed class uses TotalPriceWithVAT under the
    /// same "Vrednost" caption.
    /// </summary>
    public class IssuedBillsByFiscalNumExportData
    {
        [DisplayName("Fiskalna številka")]
        public string FiscalNum { get; set; }

        [DisplayName("Številka")]
        public string AcKeyDisplay { get; set; }

        /// <summary>
        /// Already a string, so any date format is fixed by whoever fills the row.
        /// </summary>
        [DisplayName("Datum")]
        public string Date { get; set; }

        [DisplayName("Kupec")]
        public string Receiver { get; set; }

        [DisplayName("Ident")]
        public string ProductId { get; set; }

        [DisplayName("Naziv")]
        public string ProductName { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("EM")]
        public string MeasurementUnit { get; set; }

        [DisplayName("Vrednost")]
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// Rabate is shown under "Popust" and Discount under "R. %", so the percent column is the
        /// one named Discount.
        /// </summary>
        [DisplayName("Popust")]
        public decimal Rabate { get; set; }

        [DisplayName("R. %")]
        public decimal Discount { get; set; }

        /// <summary>
        /// VAT is the "% DDV" rate column and VATPrice the "DDV" amount column.
        /// </summary>
        [DisplayName("% DDV")]
        public decimal VAT { get; set; }

        [DisplayName("DDV")]
        public decimal VATPrice { get; set; }
    }

    /// <summary>
    /// Per-cashier totals; this class and the item, category and payment-method classes below share
    /// Quantity and the with- and without-VAT value columns, and differ only in their grouping key.
    /// </summary>
    public class IssuedBillsByCashiersExportData
    {
        [DisplayName("Blagajnik")]
        public string CashierName { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("Vrednost brez DDV")]
        public decimal ValueWithoutTax { get; set; }

        [DisplayName("Vrednost z DDV")]
        public decimal ValueWithTax { get; set; }
    }

    /// <summary>
    /// Same totals as the cashier export, grouped by item.
    /// </summary>
    public class IssuedBillsByItemsExportData
    {
        [DisplayName("Artikel/Ident")]
        public string ProductName { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("Vrednost brez DDV")]
        public decimal ValueWithoutTax { get; set; }

        [DisplayName("Vrednost z DDV")]
        public decimal ValueWithTax { get; set; }
    }

    /// <summary>
    /// Same totals, grouped by category.
    /// </summary>
    public class IssuedBillsByCategoriesExportData
    {
        [DisplayName("Kategorija")]
        public string CategoryName { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("Vrednost brez DDV")]
        public decimal ValueWithoutTax { get; set; }

        [DisplayName("Vrednost z DDV")]
        public decimal ValueWithTax { get; set; }
    }

    /// <summary>
    /// Same totals, grouped by payment method.
    /// </summary>
    public class IssuedBillsByPaymentMethodExportData
    {
        [DisplayName("Način plačila")]
        public string PaymentMethod { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("Vrednost brez DDV")]
        public decimal ValueWithoutTax { get; set; }

        [DisplayName("Vrednost z DDV")]
        public decimal ValueWithTax { get; set; }
    }

    /// <summary>
    /// One row per issued document. PriceWithVAT sits under the "Skupaj" caption and CalcValue
    /// under "Skupaj z DDV", so map columns by caption, not by name.
    /// </summary>
    public class IssuedBillsExportData
    {
        [DisplayName("Dokument")]
        public string AcKeyDisplay { get; set; }

        [DisplayName("Vrsta dokumenta")]
        public string DocType { get; set; }

        [DisplayName("Datum izdaje")]
        public string InvoiceDate { get; set; }

        [DisplayName("Kupec")]
        public string Receiver { get; set; }

        [DisplayName("Skupaj")]
        public decimal PriceWithVAT { get; set; }

        [DisplayName("DDV")]
        public decimal VAT { get; set; }

        [DisplayName("Skupaj z DDV")]
        public decimal CalcValue { get; set; }

        [DisplayName("Potrjen")]
        public bool IsFiscalized { get; set; }
    }

    /// <summary>
    /// Bills not yet confirmed; FiscalNum is int?, so a bill without a fiscal number holds null
    /// rather than 0.
    /// </summary>
    public class IssuedBillsUnconfirmedExportData
    {
        [DisplayName("Dokument")]
        public string AcKeyDisplay { get; set; }

        [DisplayName("Skupaj")]
        public decimal PriceWithVat { get; set; }

        [DisplayName("Poslovni prostor")]
        public string WorkPlace { get; set; }

        [DisplayName("Fiskalna naprava")]
        public string FiscalDevice { get; set; }

        [DisplayName("Fisk. št.")]
        public int? FiscalNum { get; set; }

        [DisplayName("Datum in čas izdaje")]
        public string FiscalDate { get; set; }

        [DisplayName("Način plačila")]
        public string PaymentMethod { get; set; }

        /// <summary>
        /// Free text describing the failure, shown in its own column.
        /// </summary>
        [DisplayName("Opis napake")]
        public string ErrorDescription { get; set; }
    }

    /// <summary>
    /// One exported invoice line; like the other exports, its date is a string and its money
    /// columns are decimals.
    /// </summary>
    public class IssuedBillsDetailedExportData
    {
        [DisplayName("Številka")]
        public string AcKeyDisplay { get; set; }

        [DisplayName("Datum")]
        public string Date { get; set; }

        [DisplayName("Kupec")]
        public string Receiver { get; set; }

        [DisplayName("Ident")]
        public string ProductId { get; set; }

        [DisplayName("Naziv")]
        public string ProductName { get; set; }

        [DisplayName("Količina")]
        public decimal Quantity { get; set; }

        [DisplayName("EM")]
        public string MeasurementUnit { get; set; }

        [DisplayName("Vrednost")]
        public decimal TotalPriceWithVAT { get; set; }

        [DisplayName("Popust")]
        public decimal Rabate { get; set; }

        [DisplayName("R. %")]
        public decimal Discount { get; set; }

        [DisplayName("% DDV")]
        public decimal VAT { get; set; }

        [DisplayName("DDV")]
        public decimal VATPrice { get; set; }
    }

    /// <summary>
    /// Adds FiscalNum to the detailed line by inheritance, so both exports share the base columns
    /// and captions.
    /// </summary>
    public class IssuedBillsDetailedWithFiscNumExportData : IssuedBillsDetailedExportData
    {
        [DisplayName("Fiskalna številka")]
        public string FiscalNum { get; set; }
    }
}
