using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	/// <summary>
	/// Represents an order document in the Pantheon system.
	/// </summary>
	public class PaOrder
	{
		#region PROPERTIES

		/// <summary>
		/// Gets or sets the versioned order identification code.
		/// </summary>
		public string AnQid { get; set; }

		/// <summary>
		/// Gets or sets the order identification code.
		/// </summary>
		public string AcKey { get; set; }

		/// <summary>
		/// Gets or sets the order identification code to display.
		/// </summary>
		public string AcKeyDisplay { get; set; }

		/// <summary>
		/// Gets or sets the receiver of the goods; legal entity.
		/// </summary>
		public PaSubject Receiver { get; set; }

		/// <summary>
		/// Gets or sets the receiver identifier.
		/// </summary>
		public string ReceiverId { get; set; }
		/// <summary>
		/// Gets or sets the receiver name.
		/// </summary>
		public string ReceiverName { get; set; }

		/// <summary>
		/// Gets or sets the recipient of the goods - physical appearance.
		/// </summary>
		public PaSubject Consignee { get; set; }

		/// <summary>
		/// Gets or sets the recipient of the goods - physical appearance identifier.
		/// </summary>
		public string ConsigneeId { get; set; }

		/// <summary>
		/// Gets or sets the name of the customer's physical appearance.
		/// </summary>
		public string ConsigneeName { get; set; }

		/// <summary>
		/// Gets or sets the document type.
		/// </summary>
		public string DocType { get; set; }

		/// <summary>
		/// Gets navigation property for document type related to this Order.
		/// </summary>
		public DocumentType DocTypeNavigation { get; set; }

		/// <summary>
		/// Gets or sets the date of creation of the order.
		/// </summary>
		public DateTime? Date { get; set; }

		/// <summary>
		/// Gets or sets the expiration date of the order.
		/// </summary>
		public DateTime? DateValid { get; set; }

		/// <summary>
		/// Gets or sets the number of days after the order is valid.
		/// </summary>
		public int DaysForValid { get; set; }

		/// <summary>
		/// Gets or sets the number of days after the deadline when payment is made on the invoice.
		/// </summary>
		public int DaysForPayment { get; set; }

		/// <summary>
		/// Gets or sets the sales method.
		/// </summary>
		public string WayOfSale { get; set; }

		/// <summary>
		/// Gets or sets the method of payment.
		/// </summary>
		public PaPaymentMethod PaymentMethod { get; set; }

		/// <summary>
		/// Gets or sets the payment method identifier.
		/// </summary>
		public string PaymentMethodId { get; set; }

		/// <summary>
		/// Gets or sets the actual date of delivery.
		/// </summary>
		public DateTime? DeliveryDate { get; set; }

		/// <summary>
		/// Gets or sets the requested deadline of delivery.
		/// </summary>
		public DateTime? DeliveryDeadline { get; set; }

		/// <summary>
		/// Gets or sets the type of delivery.
		/// </summary>
		public string DeliveryType { get; set; }

		/// <summary>
		/// Gets or sets the delivery address, place of delivery.
		/// </summary>
		public string DeliveryPlace { get; set; }

		/// <summary>
		/// Gets or sets the document clerk identifier.
		/// </summary>
		public int? ClerkId { get; set; }

		/// <summary>
		/// Gets or sets the clerk information.
		/// </summary>
		public PaSysUser Clerk { get; set; }

		/// <summary>
		/// Gets or sets the note clerk identifier.
		/// </summary>
		public int? NoteClerkId { get; set; }

		/// <summary>
		/// Gets or sets the currency code.
		/// </summary>
		public string Currency { get; set; }

		/// <summary>
		/// Gets or sets the Order Tax.
		/// </summary>
		public decimal VAT { get; set; }

		/// <summary>
		/// Gets or sets the Order value without tax.
		/// </summary>
		public decimal Value { get; set; }

		/// <summary>
		/// Gets or sets the order amount at a certain exchange rate.
		/// </summary>
		public decimal CurrencyValue { get; set; }

		/// <summary>
		/// Gets or sets the amount of cash to be debited.
		/// </summary>
		public decimal ForPay { get; set; }

		/// <summary>
		/// Gets or sets the discount amount for the total order value.
		/// </summary>
		public decimal Discount { get; set; }

		/// <summary>
		/// Gets or sets the discount percentage on the total value of the order.
		/// </summary>
		public decimal DiscountPercent { get; set; }

		/// <summary>
		/// Gets or sets the amount of the order to which the discount refers (order total without VAT).
		/// </summary>
		public decimal CalcSum { get; set; }

		/// <summary>
		/// Gets or sets the department.
		/// </summary>
		public string Department { get; set; }

		/// <summary>
		/// Gets or sets the status of the order.
		/// </summary>
		public string Status { get; set; }

		/// <summary>
		/// Gets or sets the status name.
		/// </summary>
		public string StatusName { get; set; }

		/// <summary>
		/// Gets or sets the order fiscalization status.
		/// </summary>
		public string FiscalStatus { get; set; }

		/// <summary>
		/// Gets or sets the exchange rate on the date of the order.
		/// </summary>
		public decimal FXRate { get; set; }

		/// <summary>
		/// Gets or sets the first document reference.
		/// </summary>
		public string Doc1 { get; set; }

		/// <summary>
		/// Gets or sets the date of the first document reference.
		/// </summary>
		public DateTime? Doc1Date { get; set; }

		/// <summary>
		/// Gets or sets the second document reference.
		/// </summary>
		public string Doc2 { get; set; }

		/// <summary>
		/// Gets or sets the date of the second document reference.
		/// </summary>
		public DateTime? Doc2Date { get; set; }

		/// <summary>
		/// Gets or sets the warehouse identifier.
		/// </summary>
		public string WarehouseId { get; set; }

		/// <summary>
		/// Gets or sets the statement.
		/// </summary>
		public string Statement { get; set; }

		/// <summary>
		/// Gets or sets the note.
		/// </summary>
		public string Note { get; set; }

		/// <summary>
		/// Gets or sets the total tax on the document.
		/// </summary>
		public decimal TotalTax { get; set; }

		/// <summary>
		/// Gets or sets the total tax base on the document.
		/// </summary>
		public decimal TotalAmount { get; set; }

		/// <summary>
		/// Gets or sets the total amount, the total amount on the document.
		/// </summary>
		public decimal TotalAmountWithTax { get; set; }

		/// <summary>
		/// Gets or sets the total discount value for the entire document.
		/// </summary>
		public decimal TotalDiscount { get; set; }

		/// <summary>
		/// Gets or sets the document's internal reference code.
		/// </summary>
		public string Reference { get; set; }

		/// <summary>
		/// Gets a list of available statements for the current order.
		/// </summary>
		public List<string> Statements { get; set; }

		/// <summary>
		/// Gets default order note.
		/// </summary>
		public string DefaultNote { get; set; }

		/// <summary>
		/// Gets or sets Unique Identifier of Payment.
		/// </summary>
		public string HRFiscalNumber { get; set; }

		/// <summary>
		/// Gets Protective Electronic Signature of the Invoice.
		/// </summary>
		public string ZIK { get; set; }

		/// <summary>
		/// Gets Fiscalization Unique Invoice Identifier.
		/// </summary>
		public string JIR { get; set; }

		/// <summary>
		/// Gets or sets date of fiscalization.
		/// </summary>
		public DateTime? FiscalDate { get; set; }

		/// <summary>
		/// True if document can be fiscalized. 
		/// </summary>
		public bool CanFiscalize { get; set; }

		/// <summary>
		/// Plain string, null unless supplied. It is not derived from ClerkId or Clerk, so changing
		/// the clerk does not update it.
		/// </summary>
		public string Referent { get; set; }

		/// <summary>
		/// Display copy of the clerk's name, kept apart from the Clerk object (PaSysUser) and
		/// ClerkId. The three values are set independently and can disagree. When the clerk
		/// changes, set all three.
		/// </summary>
		public string ClerkName { get; set; }

		/// <summary>
		/// Gets customer default cost center id.
		/// </summary>
		public string BuyerCostCenterId { get; set; }

		/// <summary>
		/// Nullable int, while BuyerCostCenterId above is a string. Moving a value between the two
		/// needs an explicit conversion. Null here means no value was supplied; it does not mean
		/// zero.
		/// </summary>
		public int? BuyerCostCenterIdDef { get; set; }

		/// <summary>
		/// Gets customer default ID.
		/// </summary>
		public int? BuyerIdDef { get; set; }

		/// <summary>
		/// Gets or sets the customer ID.
		/// </summary>
		public string BuyerID { get; set; }

		/// <summary>
		/// Gets or sets the REL.DOC (refund related document).
		/// </summary>
		public string RefundRelatedDoc { get; set; }

		/// <summary>
		/// Gets or sets the REL.DATUM (refund related date).
		/// </summary>
		public DateTime? RefundRelatedDocDate { get; set; }

		/// <summary>
		/// Indicates whether there are linked 'calendar appointment' connection.
		/// </summary>
		public bool IsMadeByCalendar { get; set; }

		/// <summary>
		/// Separate string, not computed from DocType or DocTypeNavigation. It can be stale if
		/// DocType changes after loading.
		/// </summary>
		public string DocTypeFullName { get; set; }

		/// <summary>
		/// Gets or sets active task for current order.
		/// </summary>
		public PaTask ActiveTask { get; set; }

		/// <summary>
		/// Non-nullable decimal, so it reads 0 when the payload omits it. A zero here cannot be
		/// told apart from an absent value.
		/// </summary>
		public decimal RoundT { get; set; }

		/// <summary>
		/// Non-nullable decimal that defaults to 0 when missing. It is set independently of Value,
		/// ForPay and the Total* amounts; nothing here recomputes one from another.
		/// </summary>
		public decimal RoundValue { get; set; }

		/// <summary>
		/// Non-nullable decimal that defaults to 0. Keep it set together with RoundValue, because
		/// no code here derives one from the other.
		/// </summary>
		public decimal RoundValueOc { get; set; }

		/// <summary>
		/// Non-nullable decimal that defaults to 0 when not supplied, like the other Round* fields.
		/// </summary>
		public decimal RoundPrice { get; set; }

		/// <summary>
		/// Indicates whether items from the retail store have been added to the order.
		/// </summary>
		public bool IsRetailSale { get; set; }

		/// <summary>
		/// Gets or sets whether to automatically fill in the series of items by analytics.
		/// </summary>
		public bool AutoInvoSerialNo { get; set; }

		/// <summary>
		/// Gets whether cost drivers option is enabled or not.
		/// </summary>
		public bool IsObligCostDrv { get; set; }

		/// <summary>
		/// Null unless populated. Callers must null-check before enumerating; an empty list and a
		/// null list may both reach the client.
		/// </summary>
		public List<PaLinkMoveItemOrderItem> Connections { get; set; }

		/// <summary>
		/// Tax lines for the order. They are held apart from TotalTax, VAT and TotalAmountWithTax,
		/// and nothing here sums this list into those fields. Changing one does not change the
		/// others.
		/// </summary>
		public List<PaInvoiceTaxData> Taxes { get; set; }

		/// <summary>
		/// Regular order lines. ReverseTaxItems uses the same PaOrderItem type but is a separate
		/// list. Code that totals or iterates items must decide explicitly whether to include both.
		/// Null unless populated.
		/// </summary>
		public List<PaOrderItem> Items { get; set; }

		/// <summary>
		/// Returns refund reverse tax details on the order.
		/// </summary>
		public List<PaOrderItem> ReverseTaxItems { get; set; }

		/// <summary>
		/// Gets or sets the collection of employees.
		/// </summary>
		public IEnumerable<PaEmployee> Workers { get; set; }

		/// <summary>
		/// Gets or sets absented employees which can be related to 'calendar appointment'.
		/// </summary>
		public IEnumerable<TimeRecordResponse> Absences { get; set; }

		/// <summary>
		/// Gets or sets the collection of fixed assets.
		/// </summary>
		public IEnumerable<FixedAsset> FixedAssets { get; set; }

		/// <summary>
		/// Gets or sets the list of outbound Internal Order links found in PaLinkAcKeyMove.
		/// </summary>
		public List<PaLinkMoveMove> PaLinkAcKeyMove { get; set; }

		/// <summary>
		/// Gets or sets the list of inbound Internal Order links found in PaLinkAcKeyLnkMove.
		/// </summary>
		public List<PaLinkMoveMove> PaLinkAcKeyLnkMove { get; set; }

		/// <summary>
		/// Gets or sets the list of linked documents.
		/// </summary>
		public List<PaDocument> LinkedDocuments { get; set; }

		#endregion
	}
}
