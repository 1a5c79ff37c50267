/*
 * Holds the values an order create and edit form uses: header fields, company and user settings,
 * rounding and decimal place defaults, price labels, and lists of files, connections, linked
 * documents, workers, colors, fixed assets, canceled links and order items. OrderType is an enum,
 * while DocType is a string beside a DocumentType object in DocTypeNavigation, and nothing here
 * keeps the two in step. There is no constructor, so every list and object property starts as
 * null, numbers start at zero and flags start false.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class OrderCreateFormData
    {
        public OrderType OrderType { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverAddress { get; set; }
        /// <summary>
        /// ReceiverRabate and ReceiverSuppliersRabate are strings here, unlike the decimal fields
        /// of similar names in other models, so any arithmetic on them needs parsing first.
        /// </summary>
        public string ReceiverRabate { get; set; }
        public string ReceiverSuppliersRabate { get; set; }
        public string Consignee { get; set; }
        public string ConsigneeId { get; set; }
        public string ConsigneeName { get; set; }
        public string ConsigneeAddress { get; set; }
        public string DocType { get; set; }
        public DocumentType DocTypeNavigation { get; set; }
        /// <summary>
        /// Date, FiscalDate, DateValid and DeliveryDeadline are nullable, and DaysForValid and
        /// DaysForPayment are separate ints. This class does not compute DateValid from Date and
        /// DaysForValid.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime? FiscalDate { get; set; }
        public DateTime? DateValid { get; set; }
        public int DaysForValid { get; set; }
        public int DaysForPayment { get; set; }
        public string WayOfSale { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodId { get; set; }
        public DateTime? DeliveryDeadline { get; set; }
        /// <summary>
        /// ClerkId and NoteClerkId are nullable, so a missing clerk is null rather than 0.
        /// </summary>
        public int? ClerkId { get; set; }
        public int? NoteClerkId { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// VAT, Value, CurrencyValue, ForPay, Discount, DiscountPercent and CalcSum are each stored
        /// on their own, and none is calculated from another here.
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
        public string StatusDisplay { get; set; }
        public string FiscalStatus { get; set; }
        /// <summary>
        /// FXRate is a string, so its number format is whatever the code that sets it wrote.
        /// </summary>
        public string FXRate { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public string WarehouseId { get; set; }
        public string Warehouse { get; set; }
        public string Statement { get; set; }
        public string Note { get; set; }
        public bool CanFiscalize { get; set; }
        public string FiscalNumber { get; set; }
        public string FiscalCode { get; set; }
        public string ProtectionCode { get; set; }
        public bool IsObligDept { get; set; }
        public string DeliveryType { get; set; }
        public string DeliveryPlace { get; set; }
        public string UserDepartment { get; set; }
        public bool FillDeptFromCostDrv { get; set; }
        public bool FilterDeptForCostDrv { get; set; }
        public string CompanyCurrency { get; set; }
        public decimal AcctMinProfMarginOrder { get; set; }
        public string FxRateCalcOperation { get; set; }
        public string BuyerCostCenterId { get; set; }
        /// <summary>
        /// BuyerCostCenterIdDef and BuyerIdDef are nullable ints, while BuyerCostCenterId and
        /// BuyerID are strings, and the class does not convert between them.
        /// </summary>
        public int? BuyerCostCenterIdDef { get; set; }
        public int? BuyerIdDef { get; set; }
        public string BuyerID { get; set; }
        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        public bool CanceledOrder { get; set; }
        public bool OurCompIsName2 { get; set; }
        public bool FillRefFromSubj { get; set; }
        public bool FillDeptFromPersonResp { get; set; }
        public bool DocumentTabActive { get; set; }
        public bool CalcPackQty { get; set; }
        public string ItemMethCalcUM2Qntty { get; set; }
        public string ItemUM2QnttyRound { get; set; }
        /// <summary>
        /// RoundQntty is a plain decimal that stays 0 when unset. How it is applied is left to the
        /// code that reads it.
        /// </summary>
        public decimal RoundQntty { get; set; }
        public bool IsRetailSale { get; set; }
        public decimal MaxCashPayment { get; set; }
        /// <summary>
        /// The three DefaultDecimalPlaces values are ints that stay 0 when unset, which would mean
        /// no decimals if used directly.
        /// </summary>
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string DefaultSubjWayOfSale { get; set; }
        public string DefaultSubjWayOfSaleSupplier { get; set; }
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }
        /// <summary>
        /// RoundT, RoundValue, RoundValueOc and RoundPrice are separate decimals defaulting to 0,
        /// with no rounding logic in this class.
        /// </summary>
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundValueOc { get; set; }
        public decimal RoundPrice { get; set; }
        public string SelectedCountry { get; set; }
        public bool IsVATObligee { get; set; }
        public string Worker { get; set; }
        public bool HasOrderCalendar { get; set; }
        public bool IsMadeByCalendar { get; set; }
        public string PreviewImage { get; set; }
        /// <summary>
        /// DocumentKey is nullable, so a missing key stays null rather than 0.
        /// </summary>
        public int? DocumentKey { get; set; }
        public string SetsItemSrchSubjCode { get; set; }

        public List<FileData> Files { get; set; }
        public List<string> PrintSettings { get; set; }
        public List<ConnectionViewModel> Connections { get; set; }
        public List<ConnectionViewModel> LinkedDocuments { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }
        /// <summary>
        /// Workers, MainColors and FixedAssets are typed as IEnumerable, so they may be lazily
        /// evaluated sequences, and enumerating one more than once may repeat that work.
        /// </summary>
        public IEnumerable<PaEmployee> Workers { get; set; }
        public IEnumerable<LookupItemResponse> MainColors { get; set; }
        public IEnumerable<FixedAsset> FixedAssets { get; set; }
        /// <summary>
        /// The four CanceledLink lists share the LinkMoveMoveViewModel type and are filled
        /// separately, and nothing here relates their entries.
        /// </summary>
        public List<LinkMoveMoveViewModel> CanceledLinkAcKey { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnk { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyDisplay { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnkDisplay { get; set; }
        /// <summary>
        /// ActiveTask is a single TaskCreateData object and stays null until assigned.
        /// </summary>
        public TaskCreateData ActiveTask { get; set; }
        public List<OrderItemDataViewModel> Items { get; set; }
    }
}
