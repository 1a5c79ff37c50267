/*
 * Read model for one invoice. It holds header data, three partner blocks, item, tax, payment and
 * excise lists, cancellation cross-references, totals, fiscal and QR codes, and lists of links to
 * related documents. InvoiceRedux, below, is a slimmer shape whose properties all reappear on
 * PaMoveInvoice with the same names and types. Both are plain property bags with no logic, and
 * every collection starts out null rather than empty, so readers must check before iterating.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class PaMoveInvoice
	{
		public string AcKey { get; set; }
		/// <summary>
		/// An integer identifier kept alongside the string key AcKey; InvoiceRedux carries the same
		/// pair.
		/// </summary>
		public int Qid { get; set; }
		public string CompanyPrtTextA { get; set; }
		public string CompanyPrtTextB { get; set; }
		public string CompanyLogo { get; set; }

		public string InvoiceNumber { get; set; }
		public string InvoiceLocation { get; set; }

		/// <summary>
		/// The dates here are nullable, so a date that was never set stays null instead of
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? InsertDate { get; set; }
		public DateTime? InvoiceDate { get; set; }
		public DateTime? DeliveryDate { get; set; }
		public DateTime? PaymentDate { get; set; }
		public DateTime? FiscalDate { get; set; }
		public DateTime? PrintDate { get; set; }

		public DateTime? Date { get; set; }
		public DateTime? DateVAT { get; set; }

		/// <summary>
		/// SDCTime has a separate SDCTimeCopy, and the cancellation block below keeps SDC times for
		/// both the cancelled and the cancelling invoice.
		/// </summary>
		public DateTime? SDCTime { get; set; }
		public DateTime? SDCTimeCopy { get; set; }

		public string CompanyOperator { get; set; }

		/// <summary>
		/// Receiver, third person and issuer share PaInvoicePartnerData, so each exposes the same
		/// FullAddress formatting.
		/// </summary>
		public PaInvoicePartnerData Receiver { get; set; }
		public PaInvoicePartnerData ThirdPerson { get; set; }
		public PaInvoicePartnerData Issuer { get; set; }

		public string Currency { get; set; }

		public List<PaMoveItem> Items { get; set; }
		/// <summary>
		/// Taxes and TaxesTR use the same row type; ReverseTaxItems further down likewise reuses
		/// PaMoveItem for a second item list.
		/// </summary>
		public List<PaInvoiceTaxData> Taxes { get; set; }
		public List<PaInvoiceTaxData> TaxesTR { get; set; }
		public List<PaInvoicePaymentMethodData>  PaymentMethods { get; set; }
		public List<PaMoveItemExciseOut> Excises { get; set; }


		/// <summary>
		/// Cancellation is recorded in both directions, with the CanceledBy fields on one side and
		/// the CanceledInvoice fields on the other. IsCanceled is a separate flag and is not
		/// derived from them.
		/// </summary>
		public bool IsCanceled { get; set; }
		public string CancelationLinkAcKey { get; set; }
		public string CanceledByAcKey { get; set; }
		public string CanceledInvoiceFiscalNumber { get; set; }
		public DateTime? CanceledInvoiceSDCTime { get; set; }
		public string CanceledByInvoiceFiscalNumber { get; set; }
		public DateTime? CanceledByInvoiceSDCTime { get; set; }

		/// <summary>
		/// Totals are independent settable values; nothing here recomputes TotalAmountWithTax from
		/// TotalAmount and TotalTax, so whoever fills them must keep them consistent.
		/// </summary>
		public decimal TotalTax { get; set; }
		public decimal TotalAmount { get; set; }
		public decimal TotalAmountWithTax { get; set; }
		public decimal TotalDiscount { get; set; }
		public decimal TotalExcise { get; set; }

		/// <summary>
		/// RoundingDifference is nullable and may be absent, while RoundT always holds a value,
		/// zero when unset.
		/// </summary>
		public decimal? RoundingDifference { get; set; }

		public decimal RoundT { get; set; }

		/// <summary>
		/// The cash the buyer handed over, when it was entered.
		/// </summary>
		public decimal? CashAmount { get; set; }

		public string OrderNumber { get; set; }
		public string DeliveryNumber { get; set; }
		public string ProtectionCode { get; set; }
		public string FiscalizationCode { get; set; }
		public string FiscalStatus { get; set; }
		public string Note { get; set; }
		public string DocTypeNote { get; set; }
		public string Header { get; set; }
		public string QRCode { get; set; }
		public string QRCodeRS { get; set; }
		public bool IsTransaction { get; set; }
		public string TRRNumber { get; set; }
		public bool CanFiscalize { get; set; }
		public string FiscalizationError { get; set; }
		/// <summary>
		/// Each entry pairs a string with a flag; the list does not prevent duplicate strings.
		/// </summary>
		public List<Tuple<string, bool>> PrintSettings { get; set; }
		public bool IsWeb { get; set; }
		public bool IsInVAT { get; set; }

		public int CopyNumber { get; set; }
		public string Reference { get; set; }
		public int Clerk { get; set; }
		public string ClerkName { get; set; }
		public string DocType { get; set; }
		/// <summary>
		/// A separate property from the DocType string; setting one does not set the other.
		/// </summary>
		public DocumentType DocTypeNavigation { get; set; }
		public string FiscSalesBookDocNo { get; set; }
		public string FiscSalesBookSerNo { get; set; }
		public string FiscSalesBookSetNo { get; set; }
		public string PaymentMethod { get; set; }
		public string PaymentMethodId { get; set; }
		public string PaymentFiscalGroup { get; set; }
		public string PaymentType { get; set; }
		public string StatementId { get; set; }
		/// <summary>
		/// A List&lt;string&gt; here but a string[] in InvoiceUpdateData, so mapping between them
		/// needs a conversion.
		/// </summary>
		public List<string> Statements { get; set; }
		public DateTime? IssueDate { get; set; }
		public DateTime? OrderFormDate { get; set; }
		public string Status { get; set; }
		public string StatusDisplay { get; set; }
		public string DefaultNote { get; set; }
		public string LinkedJournal { get; set; }
		public string DeliveryId { get; set; }
		public string Delivery { get; set; }
		public string Department { get; set; }
		public string Warehouse { get; set; }
		public string WayOfSale { get; set; }
		public string OrderText { get; set; }
		public string OrderFormText { get; set; }
		public string UserPostName { get; set; }
		public string CorrType { get; set; }
		public string InvoiceCounter { get; set; }
		public string BuyerCostCenterId { get; set; }
		public int? BuyerCostCenterIdDef { get; set; }
		public int? BuyerIdDef { get; set; }
		public string BuyerID { get; set; }
		public string SpecPayment { get; set; }
		public string InvoiceDocumentType { get; set; }

		public string FiscalisationLocation { get; set; }
		public string FiscalisationAddress { get; set; }
		public string FiscalisationDistrict { get; set; }
		public string CompanyTaxNumber { get; set; }
		public string BusinessName { get; set; }
		public string RefundRelatedDoc { get; set; }
		public DateTime? RefundRelatedDocDate { get; set; }
		public byte[] QRCodePrint { get; set; }
		public string InvoiceTextPrint { get; set; }
		/// <summary>
		/// A plain decimal here, zero when unset, whereas InvoiceUpdateData.FxRate is nullable; a
		/// null there has no direct counterpart here.
		/// </summary>
		public decimal FxRate { get; set; }
		public bool IsRefundRelatedDocCancel { get; set; }
		public string Protocol { get; set; }

		public string AcJibcode { get; set; }
		public string CancelType { get; set; }
		public string ContactPrsn { get; set; }
		public string ContactPrsn3 { get; set; }

		/// <summary>
		/// Links to other documents are kept in separate lists by role, typed PaLinkMoveMove,
		/// PaConnectionData or PaDocument; each starts out null.
		/// </summary>
		public List<PaLinkMoveMove> PaLinkAcKeyMove { get; set; }
		public List<PaLinkMoveMove> PaLinkAcKeyLnkMove { get; set; }
		public List<PaLinkMoveMove> MoveAdvancePayment { get; set; }
		public List<PaConnectionData> OrderConnections { get; set; }
		public List<PaMoveItem> ReverseTaxItems { get; set; }
		public List<PaConnectionData> DocMoveConnections { get; set; }
		public List<PaDocument> LinkedDocuments { get; set; }
	}

	/// <summary>
	/// Slimmer invoice shape: every property has a same-named, same-typed counterpart on
	/// PaMoveInvoice, while items, taxes, totals and cancellation fields are left out.
	/// </summary>
	public class InvoiceRedux
	{
		public string AcKey { get; set; }
		public int Qid { get; set; }
		//Документ
		public DateTime? Date { get; set; }
		public DateTime? InvoiceDate { get; set; }
		public DateTime? FiscalDate { get; set; }
		public DateTime? PrintDate { get; set; }

		public string DocType { get; set; }
		public string Status { get; set; }
		public string StatusDisplay { get; set; }

		public string InvoiceNumber { get; set; }
		public string InvoiceLocation { get; set; }

		public bool CanFiscalize { get; set; }
		public string FiscalStatus { get; set; }
		public string Currency { get; set; }

		public string FiscSalesBookDocNo { get; set; }
		public string FiscSalesBookSerNo { get; set; }
		public string FiscSalesBookSetNo { get; set; }

		public string ProtectionCode { get; set; }
		public string FiscalizationCode { get; set; }
		public decimal RoundT { get; set; }
		public string LinkedJournal { get; set; }
		public string RefundRelatedDoc { get; set; }
		public DateTime? RefundRelatedDocDate { get; set; }
		public string Note { get; set; }


		public string Department { get; set; }
		public string Warehouse { get; set; }


		public string StatementId { get; set; }

		//Торговец	
		public int Clerk { get; set; }

		public String CorrType { get; set; }
		public string BuyerCostCenterId { get; set; }
		public int? BuyerCostCenterIdDef { get; set; }
		public int? BuyerIdDef { get; set; }
		public string BuyerID { get; set; }
		public string SpecPayment { get; set; }
		public string Protocol { get; set; }

		/// <summary>
		/// Only the receiver partner is kept; the issuer and third person from PaMoveInvoice have
		/// no place in this shape.
		/// </summary>
		public PaInvoicePartnerData Receiver { get; set; }
		public List<PaInvoicePaymentMethodData> PaymentMethods { get; set; }
		public List<PaLinkMoveMove> MoveAdvancePayment { get; set; }
		public List<PaConnectionData> OrderConnections { get; set; }
		public List<PaConnectionData> DocMoveConnections { get; set; }
		public List<PaLinkMoveMove> PaLinkAcKeyMove { get; set; }
		public List<PaLinkMoveMove> PaLinkAcKeyLnkMove { get; set; }

		public List<PaDocument> LinkedDocuments { get; set; }
	}
}
