/*
 * Backs the received bill form and its result. It carries the document header: keys, type,
 * supplier, driver, dates, payment, amounts and currency. It also carries company settings that
 * shape entry, such as decimal places, rounding and item number generation. The bill items come
 * both as a JSON string and as lists, and linked records include canceled links, files,
 * connections, a report tree and an active task. Success and Error hold the outcome.
 */
using System;
using System.Collections.Generic;
using LanreVex.BackOffice.Resources;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class ReceivedBillsCreateViewModel
    {
        /// <summary>
        /// AcKey sits beside AcKeyDisplay, so the key and its display text are held separately.
        /// </summary>
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }

        public string DocType { get; set; }

        /// <summary>
        /// The supplier is held as the SupplierId, Supplier, SupplierName and SupplierAddress
        /// strings, plus a decimal SupplierRabate.
        /// </summary>
        public string SupplierId { get; set; }
        public string Supplier { get; set; }
        public string SupplierName { get; set; }
        public string SupplierAddress { get; set; }
        public decimal SupplierRabate { get; set; }

        /// <summary>
        /// These dates are nullable, so each can stay unset; DateDueDays is a plain int and
        /// defaults to 0.
        /// </summary>
        public DateTime? Received { get; set; }
        public string BillNumber { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? TaxDate { get; set; }
        public DateTime? DateDue { get; set; }
        public int DateDueDays { get; set; }
        public string Purchase { get; set; }
        public string OrderForm { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public string ReceivingWarehouse { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }

        public string DriverId { get; set; }
        public string Driver { get; set; }
        public string DriverName { get; set; }
        public string DriverAddress { get; set; }

        public string PaymentMethodId { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentReference { get; set; }

        /// <summary>
        /// Nullable, so a bill can have no clerk id.
        /// </summary>
        public int? ClerkId { get; set; }
        public string Referent { get; set; }

        public string Title { get; set; }
        public string TitleText { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Amounts are decimals, which hold base-10 values exactly, so 0.1 + 0.2 equals 0.3.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal CurrencyValue { get; set; }
        public decimal VAT { get; set; }
        public decimal VatBase { get; set; }
        public decimal Discount { get; set; }
        public string Currency { get; set; }
        public string CompanyCurrency { get; set; }
        public DateTime? TakeoverDate { get; set; }
        public string RefNumber { get; set; }
        public string RefCode { get; set; }
        public string Statement { get; set; }

        /// <summary>
        /// The four canceled-link lists share one element type, and CanceledLinkForPay is a single
        /// decimal beside them.
        /// </summary>
        public bool CanceledInvoice { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKey { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnk { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyDisplay { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnkDisplay { get; set; }
        public decimal CanceledLinkForPay { get; set; }

        /// <summary>
        /// Starts at 1 rather than decimal's default of 0, so a new model holds a rate of 1 until
        /// another is assigned.
        /// </summary>
        public decimal FxRate { get; set; } = 1;
        /// <summary>
        /// Three decimal-place counts, for value, price and quantity, held as ints.
        /// </summary>
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string DefaultSubjWayOfSale { get; set; }
        public string DefaultSubjWayOfSaleSupplier { get; set; }
        public int RoundReceiving { get; set; }
        public int RoundPrice { get; set; }

        /// <summary>
        /// Four separate text labels, one per numbered price.
        /// </summary>
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public bool IsVATObligee { get; set; }
        /// <summary>
        /// TaxPeriodError is a string held beside the lock flag.
        /// </summary>
        public bool IsTaxPeriodLocked { get; set; }
        public string TaxPeriodError { get; set; }
        public string SelectedCountry { get; set; }

        public bool IsInternalDoc { get; set; }
        public string Department { get; set; }
        public bool IsObligDept { get; set; }

        public string DeliveryType { get; set; }
        public string DeliveryPlace { get; set; }

        public string UserDepartment { get; set; }
        public string AdvancePaymentMsgType { get; set; }

        public bool FillDeptFromCostDrv { get; set; }
        public bool FilterDeptForCostDrv { get; set; }
        public string FxRateCalcOperation { get; set; }

        /// <summary>
        /// Two ints and two strings, all named for item number generation.
        /// </summary>
        public int GenerItemNoLen { get; set; }
        public int GenerItemNoFieldLen { get; set; }
        public string GenerItemNoConst { get; set; }
        public string GenerItemNoField { get; set; }
        public bool DocumentTabActive { get; set; }
        public bool OurCompIsName2 { get; set; }
        public string CalcInvoInFallDue { get; set; }
        public string CurrencyFxRateType { get; set; }
        public bool FillRefFromSubj { get; set; }
        public bool FillDeptFromPersonResp { get; set; }
        public string Protocol { get; set; }
        public string SetsItemSrchSubjCode { get; set; }
        public decimal MaxCashPayment { get; set; }
        public string PreviewImage { get; set; }
        public List<FileData> Files { get; set; }
        public int? DocumentKey { get; set; }

        /// <summary>
        /// Items are held twice, as ItemsJsonString and as the Items list; nothing in this class
        /// converts between them.
        /// </summary>
        public string ItemsJsonString { get; set; }
        public List<InvoiceItemFormViewModel> Items { get; set; }
        /// <summary>
        /// Item create responses are kept in their own list beside the form items.
        /// </summary>
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }

        /// <summary>
        /// Success is false by default, so a model counts as unsuccessful until it is set; Error
        /// holds text.
        /// </summary>
        public bool Success { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// IsPayorderExist goes with the key and view text of that existing pay order.
        /// </summary>
        public bool IsPayorderExist { get; set; }
        public string ExistingPayOrderAcKey { get; set; }
        public string ExistingPayOrderAcKeyView { get; set; }

        public SetItemEditViewModel SetItemModel { get; set; }
        public List<string> PrintSettings { get; set; }

        public List<PaLinkDoc> LinkedDocs { get; set; }
        public List<MoveTransItem> TransItems { get; set; }

        /// <summary>
        /// These four connection lists share the ConnectionViewModel type.
        /// </summary>
        public List<ConnectionViewModel> OrderConnections { get; set; }
        public List<ConnectionViewModel> AdvancePaymentConnections { get; set; }
        public List<ConnectionViewModel> DocMoveConnections { get; set; }
        public List<ConnectionViewModel> LinkedDocuments { get; set; }

        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        /// <summary>
        /// Null until assigned, like every reference property in this class.
        /// </summary>
        public TaskCreateData ActiveTask { get; set; }
    }
}
