/*
 * Gathers the data a printed order report uses: header fields, the receiver and consignee as
 * InvoicePartnerDataViewModel objects next to their plain id strings, resolved names for the
 * payment method and clerks, totals, tax rows, item and reverse tax item lists, fiscal codes and a
 * sum response. Several values come as raw and resolved pairs, such as the PaymentMethod object,
 * PaymentMethodId and PaymentMethodName. Keeping those pairs consistent is left to the code that
 * fills the model.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class OrderReportViewModel
    {
        public OrderType OrderType { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string ReceiverId { get; set; }
        /// <summary>
        /// ReceiverRabate is a string here, not a decimal.
        /// </summary>
        public string ReceiverRabate { get; set; }
        public string ConsigneeId { get; set; }
        public InvoicePartnerDataViewModel Consignee { get; set; }
        public InvoicePartnerDataViewModel Receiver { get; set; }
        public string DocType { get; set; }
        public DocumentType DocTypeNavigation { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? FiscalDate { get; set; }
        public DateTime? DateValid { get; set; }
        public int DaysForValid { get; set; }
        public int DaysForPayment { get; set; }
        public string WayOfSale { get; set; }
        public PaPaymentMethod PaymentMethod { get; set; }
        public string PaymentMethodId { get; set; }
        public string PaymentMethodName { get; set; }
        public DateTime? DeliveryDeadline { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        public int? NoteClerkId { get; set; }
        public string NoteClerk { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// VAT, Value, ForPay, Discount and DiscountPercent sit beside TotalTax, TotalAmount,
        /// TotalAmountWithTax and TotalDiscount. All are separate decimals, and none is computed
        /// from the Items list here.
        /// </summary>
        public decimal VAT { get; set; }
        public decimal Value { get; set; }
        public decimal ForPay { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercent { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string FXRate { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public string WarehouseId { get; set; }
        public string Warehouse { get; set; }
        public string Statement { get; set; }
        public string Note { get; set; }
        public string Delivery { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// Statements is a list of strings next to the single Statement and StatementId strings,
        /// and nothing links the chosen one to the list.
        /// </summary>
        public List<string> Statements { get; set; }
        public string StatementId { get; set; }
        public string DefaultNote { get; set; }
        public string Referent { get; set; }
        public string ConsigneeInfo { get; set; }
        public string ReceiverInfo { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public decimal TotalDiscount { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string SelectedCountry { get; set; }
        public bool IsVATObligee { get; set; }
        public string ProtectionCode { get; set; }
        public string FiscalizationCode { get; set; }
        public string FiscalNumber { get; set; }

        /// <summary>
        /// Taxes, Items and ReverseTaxItems start as null, so a view that loops over them needs
        /// them assigned first.
        /// </summary>
        public List<InvoiceTaxDataViewModel> Taxes { get; set; }
        public List<InvoiceItemDataViewModel> Items { get; set; }
        public List<InvoiceItemDataViewModel> ReverseTaxItems { get; set; }

        /// <summary>
        /// OrderGetOutSumResponse holds a MoveGetOutSumResponse and is null until set.
        /// </summary>
        public MoveGetOutSumResponse OrderGetOutSumResponse { get; set; }
    }
}
