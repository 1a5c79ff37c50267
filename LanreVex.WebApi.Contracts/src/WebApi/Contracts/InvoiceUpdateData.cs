/*
 * Request and response shapes for changing an invoice. InvoiceUpdateData carries the header values
 * and, optionally, the edited lines as InvoiceItemUpdateData. InvoiceUpdateResponseData and
 * InvoiceCancelResponseData report the outcome with a success flag and error text. Header dates
 * and strings stay null when unset, while the non-nullable numbers and flags fall back to zero or
 * false. VPaSysUsersSelectAct is a separate holder of a numeric and a string user id plus a worker
 * text.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class InvoiceUpdateData
	{
		public string AcKey { get; set; }


		//Асоц. лице
		public string Receiver { get; set; }
		/// <summary>
		/// Each party is given as a display text plus an id string; nothing here keeps the two in
		/// step.
		/// </summary>
		public string ReceiverId { get; set; }
		public string ReceiverAddress { get; set; }
		public string Issuer { get; set; }
		public string IssuerId { get; set; }

		public string ThirdParty { get; set; }
		public string ThirdPartyId { get; set; }

		//Документ
		public string DocType { get; set; }
		public DateTime? Date { get; set; }
		public DateTime? DateDue { get; set; }//Дата на падеж
		public DateTime? InvoiceDate { get; set; }//Дата на фактура
		public DateTime? TaxDate { get; set; }//Дата на ДДС

		public DateTime? ExpectedDeliveryDate { get; set; }//Дата на доставка
		public DateTime? AdvancePaymentDate { get; set; }//Аванс до

		public string WayOfSale { get; set; }//Начин
		
		//Начин плащане
		public string PaymentMethod { get; set; }
		public string PaymentMethodId { get; set; }
		/// <summary>
		/// A list of methods, each with its own amounts, sits beside the single PaymentMethod and
		/// PaymentMethodId pair.
		/// </summary>
		public List<PaInvoicePaymentMethodData> PaymentMethods { get; set; }
		public int? ClerkId { get; set; }
		public string Clerk { get; set; }//Търговец
		/// <summary>
		/// Price, VAT and Discount are non-nullable, so an instance that never sets them holds zero
		/// and this shape cannot tell zero apart from not supplied.
		/// </summary>
		public decimal Price { get; set; } //Стойност с ДДС
		public decimal VAT { get; set; } //ДДС
		public decimal Discount { get; set; } //Отстъпка
		public string Department { get; set; }//Склад/Отдел
		
		public string Status { get; set; }//Статус
		public string Order { get; set; }
		public DateTime? OrderDate { get; set; }
		public string OrderForm { get; set; }
		public DateTime? OrderFormDate { get; set; }
		public string Credited { get; set; }//Коригира документ
		public string Note { get; set; }

		public string Title { get; set; }
		public string TitleText { get; set; }

		public int Days { get; set; }
		public DateTime? TakeoverDate { get; set; }

		public string RefNumber { get; set; }
		public string RefCode { get; set; }
		public string FiscSalesBookDocNo { get; set; }
		public string FiscSalesBookSerNo { get; set; }
		public string FiscSalesBookSetNo { get; set; }

		public string Author { get; set; }

		public string Sale { get; set; }

		public string Statement { get; set; }
		public string[] Statements { get; set; }

		public string DeliveryType { get; set; }
		public string DeliveryPlace { get; set; }

		/// <summary>
		/// Nullable here, unlike PaMoveInvoice.FxRate, so a missing rate can be told apart from
		/// zero.
		/// </summary>
		public decimal? FxRate { get; set; }//Курс
		public string Currency { get; set; }

		public String CorrType { get; set; }
		public bool FillDeptFromCostDrv { get; set; }
		public bool FilterDeptForCostDrv { get; set; }

		public string BuyerCostCenterId { get; set; }
		public int? BuyerCostCenterIdDef { get; set; }
		public int? BuyerIdDef { get; set; }
		public string BuyerID { get; set; }

		public string SpecPayment { get; set; }

		public string RefundRelatedDoc { get; set; }
		public DateTime? RefundRelatedDocDate { get; set; }

		public string Protocol { get; set; }

		public string Payer { get; set; }

		public bool UpdateNoteClerk { get; set; }

		/// <summary>
		/// Edited lines travel inside the same request; null and an empty list are distinct values.
		/// </summary>
		public List<InvoiceItemUpdateData> InvoiceItems { get; set; }
	}

	public class InvoiceCancelResponseData
	{
		public string AcKey { get; set; }
		/// <summary>
		/// A second document key returned beside AcKey.
		/// </summary>
		public string AcKeyCopy { get; set; }
		public bool Success { get; set; }
		public string Error { get; set; }
		public string Status { get; set; }
	}

	public class InvoiceUpdateResponseData
	{
		public string AcKey { get; set; }
		public bool Success { get; set; }
		public string Error { get; set; }
		public string Protocol { get; set; }
		/// <summary>
		/// Per-line results reuse InvoiceItemCreateDataResponse, each with its own Status and
		/// Error.
		/// </summary>
		public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
	}

	public class VPaSysUsersSelectAct
	{
		public int AnUserId { get; set; }
		public string AcUserId { get; set; }
		public string AcWorker { get; set; }
	}

}
