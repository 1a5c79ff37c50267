/*
 * Shapes the data for a printed invoice: company and unit details, dates, the partner, items, tax
 * lines, payments, totals, fiscal codes and footer texts, each group in its own small class. The
 * top class owns lists of items, taxes and payments plus single partner and copy objects, none
 * created on construction, so they stay null until assigned. Amounts keep original and current
 * forms side by side, for example OriginalTotalAmountWithTax next to TotalAmountWithTax.
 */
using LanreVex.Contracts.DataContracts;
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class PrintInvoiceViewModel
    {
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyTRR { get; set; }
        public string CompanyVAT { get; set; }
        public string CompanyID { get; set; }
        public string CompanyUnit { get; set; }
        public string CompanyUnitDescription { get; set; }
        public string CompanyUnitAddress { get; set; }
        /// <summary>
        /// Copy refers to a separate object that nothing here creates, so null is a possible state.
        /// </summary>
        public PrintInvoiceCopyViewModel Copy { get; set; }
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// InvoiceDate, DeliveryDate and PaymentDate are non-nullable and hold DateTime.MinValue if
        /// not set, while VKRInvoiceDate is nullable.
        /// </summary>
        public DateTime InvoiceDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public DateTime PaymentDate { get; set; }
        public string CompanyTown { get; set; }
        public string CompanyCashRegister { get; set; }
        public string CompanyOperator { get; set; }
        public PrintInvoicePartnerViewModel Partner { get; set; }
        public List<PrintInvoiceItemViewModel> Items { get; set; }
        public List<PrintInvoiceTaxViewModel> Taxes { get; set; }
        public bool CommissionSales { get; set; }
        public bool IsInVAT { get; set; }
        /// <summary>
        /// IsInVAT exists on this class, on PrintInvoiceItemViewModel and on
        /// PrintInvoicePartnerViewModel, and none of them is derived from another here.
        /// </summary>
        public bool IsCanceled { get; set; }
        public List<PrintInvoicePaymentViewModel> PaymentTypes { get; set; }
        public decimal ReturnAmount { get; set; }
        public decimal PaidAmount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public decimal OriginalTotalAmountWithTax { get; set; }
        public decimal TotalDiscountWithTax { get; set; }
        /// <summary>
        /// Nullable at both invoice and item level, so null stays distinct from a difference of 0.
        /// </summary>
        public decimal? RoundingDifference { get; set; }
        public decimal TotalAmountFee { get; set; }
        public string OrderNumber { get; set; }
        public string ProtectionCode { get; set; }
        public string FiscalizationCode { get; set; }
        public DateTime? VKRInvoiceDate { get; set; }
        public string VKRInvoiceNumber { get; set; }
        public string VKRSetNumber { get; set; }
        public string VKRSerialNumber { get; set; }
        public string Note { get; set; }

        public string Footer { get; set; }

        public string QRCode { get; set; }

        public string R1R2 { get; set; }
    }

    public class PrintInvoiceItemViewModel
    {
        public string Name { get; set; }
        public string Measure { get; set; }
        public decimal Quantity { get; set; }
        public decimal OriginalPriceWithTax { get; set; }
        public decimal PriceWithTax { get; set; }
        public decimal AmountWithTax { get; set; }
        /// <summary>
        /// DiscountFactor and InvoiceDiscountFactor are nullable decimals, while TaxFactor is held
        /// as text rather than as a number.
        /// </summary>
        public decimal? DiscountFactor { get; set; }
        public decimal? InvoiceDiscountFactor { get; set; }
        public string TaxFactor { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public string Note { get; set; }
        public bool IsInVAT { get; set; }
        /// <summary>
        /// ShowNettoValues and MoreDetails are flags on each item, so two items on one print can
        /// differ.
        /// </summary>
        public bool ShowNettoValues { get; set; }
        public bool MoreDetails { get; set; }
        public string Barcode { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public decimal OriginalTotalAmountWithTax { get; set; }
        public decimal? RoundingDifference { get; set; }
    }

    public class PrintInvoicePartnerViewModel
    {
        public string Name { get; set; }
        public string Vat { get; set; }
        public string Address { get; set; }
        public bool IsInVAT { get; set; }
    }

    public class PrintInvoiceTaxViewModel
    {
        public string TaxName { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal BaseAmount { get; set; }
    }

    public class PrintInvoiceCopyViewModel
    {
        /// <summary>
        /// CopyNumber defaults to 0 and CopyDateTime is a non-nullable DateTime that holds
        /// DateTime.MinValue until set.
        /// </summary>
        public int CopyNumber { get; set; }
        public DateTime CopyDateTime { get; set; }
    }

    public class PrintInvoicePaymentViewModel
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }
}
