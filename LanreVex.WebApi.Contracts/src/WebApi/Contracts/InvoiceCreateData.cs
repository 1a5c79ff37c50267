/*
 * Defines the data for creating an invoice and the response that reports the outcome.
 * InvoiceCreateData holds header fields, payment options and its item list.
 * InvoiceCreateDataResponse carries identifying fields alongside a Success flag, an Error text and
 * per-item results. Neither type contains logic.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class InvoiceCreateDataResponse
    {
        public int QId { get; set; }
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string Reference { get; set; }
        public string OrderForm { get; set; }
        public string ReceiverId { get; set; }
        public string IssuerId { get; set; }

        /// <summary>
        /// This date is non-nullable here, unlike the nullable InvoiceDate on InvoiceCreateData, so
        /// an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Success and Error are independent properties, and nothing in this type ties them
        /// together.
        /// </summary>
        public bool Success { get; set; }
        public string Error { get; set; }
        public string Protocol { get; set; }
        public bool FiscalSalesBookExists { get; set; }

        /// <summary>
        /// Holds per-item results and is null until assigned, since there is no initializer.
        /// </summary>
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
    }

    public class InvoiceCreateData
    {
        public string AcKey { get; set; }
        public string Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverAddress { get; set; }
        public string Issuer { get; set; }
        public string IssuerId { get; set; }
        public string ThirdParty { get; set; }
        public string ThirdPartyId { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// All dates on the request are nullable, so any can be omitted; a missing value stays null
        /// instead of defaulting to DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime? DateDue { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? TaxDate { get; set; }
        public DateTime? ExpectedDeliveryDate { get; set; }
        public DateTime? AdvancePaymentDate { get; set; }
        public string WayOfSale { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodId { get; set; }
        /// <summary>
        /// A list of payment method entries sits alongside the single PaymentMethod and
        /// PaymentMethodId strings, and neither form is derived from the other here.
        /// </summary>
        public List<PaInvoicePaymentMethodData> PaymentMethods { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }

        /// <summary>
        /// Price, VAT and Discount are non-nullable decimals, so an omitted amount reads 0, whereas
        /// FxRate below is nullable and stays null.
        /// </summary>
        public decimal Price { get; set; }
        public decimal VAT { get; set; }
        public string ExemptFromVATSType { get; set; }
        public decimal Discount { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string Order { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderForm { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public string Credited { get; set; }
        public string Note { get; set; }
        public string Title { get; set; }
        public string TitleText { get; set; }
        /// <summary>
        /// Days is a plain int, so it reads 0 when unset.
        /// </summary>
        public int Days { get; set; }
        public bool IsPos { get; set; }
        public DateTime? TakeoverDate { get; set; }
        public string RefNumber { get; set; }
        public string RefCode { get; set; }
        public string FiscSalesBookDocNo { get; set; }
        public string FiscSalesBookSerNo { get; set; }
        public string FiscSalesBookSetNo { get; set; }
        public string Author { get; set; }
        public string Sale { get; set; }
        public string Statement { get; set; }
        public string Currency { get; set; }
        public string DeliveryType { get; set; }
        public string DeliveryPlace { get; set; }
        public decimal? FxRate { get; set; }
        public string CorrType { get; set; }
        
        public bool FillDeptFromCostDrv { get; set; }
        public bool FilterDeptForCostDrv { get; set; }
        public bool IsObligDept { get; set; }
        public string BuyerCostCenterId { get; set; }
        /// <summary>
        /// Both Def fields are nullable ints, while the similarly named BuyerCostCenterId and
        /// BuyerID are strings.
        /// </summary>
        public int? BuyerCostCenterIdDef { get; set; }
        public int? BuyerIdDef { get; set; }
        public string BuyerID { get; set; }
        public string SpecPayment { get; set; }
        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        public string Protocol { get; set; }
        public string Payer { get; set; }
        /// <summary>
        /// Item lines are typed as InvoiceItemUpdateData and, with no initializer, are null until
        /// assigned.
        /// </summary>
        public List<InvoiceItemUpdateData> InvoiceItems { get; set; }
    }

}
