/*
 * Carries one order document with its header, parties, totals, fiscal data and child lists, and
 * has no methods. Several references appear twice, as a navigation object and as an id or name
 * string (Receiver, Consignee, DocType, PaymentMethod, Clerk), and this type does not keep each
 * pair in step. All totals are stored values set by the caller, not computed from Items or Taxes.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaOrder
    {
        /// <summary>
        /// A string here, unlike the int AnQid used by DocumentTypeCreate.
        /// </summary>
        public string AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public PaSubject Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverName { get; set; }
        public PaSubject Consignee { get; set; }
        public string ConsigneeId { get; set; }
        public string ConsigneeName { get; set; }
        public string DocType { get; set; }
        public DocumentType DocTypeNavigation { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateValid { get; set; }
        /// <summary>
        /// Plain ints defaulting to 0. Nothing here derives DateValid from Date plus DaysForValid,
        /// so callers must keep them consistent.
        /// </summary>
        public int DaysForValid { get; set; }
        public int DaysForPayment { get; set; }
        public string WayOfSale { get; set; }
        public PaPaymentMethod PaymentMethod { get; set; }
        public string PaymentMethodId { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? DeliveryDeadline { get; set; }
        public string DeliveryType { get; set; }
        public string DeliveryPlace { get; set; }
        /// <summary>
        /// ClerkId and NoteClerkId are nullable, so having no clerk is null, not 0.
        /// </summary>
        public int? ClerkId { get; set; }
        public PaSysUser Clerk { get; set; }
        public int? NoteClerkId { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// These decimals default to 0 when unset; DiscountPercent is stored apart from Discount,
        /// and neither is recalculated from the other.
        /// </summary>
        public decimal VAT { get; set; }
        public decimal Value { get; set; }
        public decimal CurrencyValue { get; set; }
        public decimal ForPay { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal CalcSum { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public string FiscalStatus { get; set; }
        /// <summary>
        /// Non-nullable, so an unset rate reads as 0, and dividing a decimal by it throws
        /// DivideByZeroException.
        /// </summary>
        public decimal FXRate { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public string WarehouseId { get; set; }
        public string Statement { get; set; }
        public string Note { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalAmountWithTax { get; set; }
        public decimal TotalDiscount { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// Kept beside the single Statement string, and neither is derived from the other.
        /// </summary>
        public List<string> Statements { get; set; }
        public string DefaultNote { get; set; }
        public string HRFiscalNumber { get; set; }
        public string ZIK { get; set; }
        public string JIR { get; set; }
        public DateTime? FiscalDate { get; set; }
        public bool CanFiscalize { get; set; }
        public string Referent { get; set; }
        public string ClerkName { get; set; }
        public string BuyerCostCenterId { get; set; }
        public int? BuyerCostCenterIdDef { get; set; }
        public int? BuyerIdDef { get; set; }
        public string BuyerID { get; set; }
        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        public bool IsMadeByCalendar { get; set; }
        public string DocTypeFullName { get; set; }
        public PaTask ActiveTask { get; set; }
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundValueOc { get; set; }
        public decimal RoundPrice { get; set; }
        public bool IsRetailSale { get; set; }
        public bool AutoInvoSerialNo { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool CheckIdentDpl { get; set; }
        public string RefNo4 { get; set; }
        /// <summary>
        /// Child lists start as null, so readers must check before iterating. Items and
        /// ReverseTaxItems share the PaOrderItem type but are separate lists.
        /// </summary>
        public List<PaLinkMoveItemOrderItem> Connections { get; set; }
        public List<PaInvoiceTaxData> Taxes { get; set; }
        public List<PaOrderItem> Items { get; set; }
        public List<PaOrderItem> ReverseTaxItems { get; set; }
        /// <summary>
        /// Typed as IEnumerable, so through this type callers can read these but cannot add to them
        /// as they can with the List members.
        /// </summary>
        public IEnumerable<PaEmployee> Workers { get; set; }
        public IEnumerable<TimeRecordResponse> Absences { get; set; }
        public IEnumerable<FixedAsset> FixedAssets { get; set; }
        public List<PaLinkMoveMove> PaLinkAcKeyMove { get; set; }
        public List<PaLinkMoveMove> PaLinkAcKeyLnkMove { get; set; }
        public List<PaDocument> LinkedDocuments { get; set; }
    }
}
