/*
 * Carries the whole state of a wholesale document form in one object: receiver, issuer and
 * third-party details, dates, payment and pricing values, Round and DefaultDecimalPlaces settings,
 * fiscal and cancellation data, connected documents, files, tasks and invoice items. It also has
 * Success, Error and ItemsCreateResponse, the same result fields found on
 * WholesaleCreateResponseViewModel, so it can also hold the outcome of creating items. Nothing
 * here validates or computes; every list is null until assigned.
 */
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class WholesaleCreateFormData
    {
        public int Qid { get; set; }

        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        public string ReceiverId { get; set; }

        public string ReceiverName { get; set; }

        public string ReceiverAddress { get; set; }

        public decimal ReceiverRabate { get; set; }

        public string Issuer { get; set; }

        public string IssuerId { get; set; }

        public string ThirdPartyId { get; set; }

        public string ThirdParty { get; set; }

        public string ThirdPartyName { get; set; }

        public string ThirdPartyAddress { get; set; }

        /// <summary>
        /// ParticipantId and ClerkId are nullable ints, so null means no value was chosen, which is
        /// distinct from zero.
        /// </summary>
        public int? ParticipantId { get; set; }

        public string DocType { get; set; }

        /// <summary>
        /// All dates on this form are nullable DateTime values, so an empty date stays null rather
        /// than becoming DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }

        public DateTime? DateDue { get; set; }

        public DateTime? InvoiceDate { get; set; }

        public DateTime? MoveNonMatOpenDate { get; set; }

        public DateTime? FiscalDate { get; set; }

        public string WayOfSale { get; set; }

        public string PaymentMethod { get; set; }

        public string PaymentMethodId { get; set; }

        public int? ClerkId { get; set; }

        public string Clerk { get; set; }

        /// <summary>
        /// Price, PriceWithVAT, VAT, VatBase and Discount are stored values; this class computes
        /// none of them, so whoever sets them must keep them consistent.
        /// </summary>
        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal VAT { get; set; }

        public decimal VatBase { get; set; }

        public decimal Discount { get; set; }

        public string Department { get; set; }

        public string Status { get; set; }

        public string StatusDisplay { get; set; }

        public string Order { get; set; }

        public DateTime? OrderDate { get; set; }

        public string OrderForm { get; set; }

        public DateTime? OrderFormDate { get; set; }

        public string Note { get; set; }

        public string Title { get; set; }

        public string TitleText { get; set; }

        /// <summary>
        /// DateDueDays is an int that defaults to zero and is not linked to DateDue; changing one
        /// leaves the other as it was.
        /// </summary>
        public int DateDueDays { get; set; }

        public string Currency { get; set; }

        public string CompanyCurrency { get; set; }

        public string Reference { get; set; }

        public bool CanFiscalize { get; set; }

        public string FiscalNumber { get; set; }

        public string FiscalCode { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>
        /// The four CanceledLink lists are separate and each is null until assigned;
        /// CanceledLinkForPay is a single decimal beside them.
        /// </summary>
        public List<LinkMoveMoveViewModel> CanceledLinkAcKey { get; set; }

        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnk { get; set; }

        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyDisplay { get; set; }

        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnkDisplay { get; set; }

        public decimal CanceledLinkForPay { get; set; }

        public string Referent { get; set; }

        public string Statement { get; set; }

        public string RefNumber { get; set; }

        public string RefCode { get; set; }

        public DateTime? TaxDate { get; set; }

        /// <summary>
        /// The DefaultDecimalPlaces values are ints that stay zero until set.
        /// </summary>
        public int DefaultDecimalPlacesValue { get; set; }

        public int DefaultDecimalPlacesPrice { get; set; }

        public int DefaultDecimalPlacesQuantity { get; set; }

        public string DefaultSubjWayOfSale { get; set; }

        public string DefaultSubjWayOfSaleSupplier { get; set; }

        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        /// <summary>
        /// RoundTSetting and RoundValueSetting are decimals, while RoundT, RoundValue, RoundPrice,
        /// RoundTfc and RoundValueOc are ints; the class does not derive one group from the other.
        /// </summary>
        public decimal RoundTSetting { get; set; }

        public decimal RoundValueSetting { get; set; }

        public int RoundT { get; set; }

        public int RoundValue { get; set; }

        public int RoundPrice { get; set; }

        public int RoundTfc { get; set; }

        public int RoundValueOc { get; set; }

        public bool IsVATObligee { get; set; }

        /// <summary>
        /// IsTaxPeriodLocked and TaxPeriodError are independent; setting the flag neither requires
        /// nor produces a message.
        /// </summary>
        public bool IsTaxPeriodLocked { get; set; }

        public string TaxPeriodError { get; set; }

        public string FiscalStatus { get; set; }

        public string SelectedCountry { get; set; }

        public bool IsObligDept { get; set; }

        public string DeliveryType { get; set; }

        public string DeliveryPlace { get; set; }

        public string UserDepartment { get; set; }

        public string CurrencyFxRateType { get; set; }

        public string FxRateCalcOperation { get; set; }

        public string AdvancePaymentMsgType { get; set; }

        public string CorrType { get; set; }

        public bool FillDeptFromCostDrv { get; set; }

        public bool FilterDeptForCostDrv { get; set; }

        public string BuyerCostCenterId { get; set; }

        /// <summary>
        /// BuyerCostCenterIdDef and BuyerIdDef are nullable ints, while their counterparts
        /// BuyerCostCenterId and BuyerID are strings.
        /// </summary>
        public int? BuyerCostCenterIdDef { get; set; }

        public int? BuyerIdDef { get; set; }

        public string BuyerID { get; set; }

        public string RefundRelatedDoc { get; set; }

        public string SpecPayment { get; set; }

        public string CalcInvoOutFallDue { get; set; }

        public DateTime? RefundRelatedDocDate { get; set; }

        public bool DocumentTabActive { get; set; }

        /// <summary>
        /// FxRate starts at 1, the only non-zero numeric default in this class, so an amount
        /// multiplied by an unset rate stays the same: 250 × 1 = 250 rather than 0.
        /// </summary>
        public decimal FxRate { get; set; } = 1;

        public bool OurCompIsName2 { get; set; }

        public bool FillRefFromSubj { get; set; }

        public bool FillDeptFromPersonResp { get; set; }

        public bool FiscalizeTip { get; set; }

        public string Protocol { get; set; }

        public string Payer { get; set; }

        public string SetsItemSrchSubjCode { get; set; }

        public decimal MaxCashPayment { get; set; }

        public string PreviewImage { get; set; }

        public List<FileData> Files { get; set; }

        public int? DocumentKey { get; set; }

        /// <summary>
        /// InvoiceItemsJsonString and InvoiceItems are independent; nothing here parses the string
        /// into the list or writes the list back into the string.
        /// </summary>
        public string InvoiceItemsJsonString { get; set; }

        public List<InvoiceItemFormViewModel> InvoiceItems { get; set; }

        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }

        /// <summary>
        /// Success is false until something sets it to true, and Error stays null until assigned.
        /// </summary>
        public bool Success { get; set; }

        public string Error { get; set; }

        public List<string> PrintSettings { get; set; }

        /// <summary>
        /// Each connection list is separate and null until assigned.
        /// </summary>
        public List<ConnectionViewModel> OrderConnections { get; set; }

        public List<ConnectionViewModel> AdvancePaymentConnections { get; set; }

        public List<ConnectionViewModel> DocMoveConnections { get; set; }

        public List<ConnectionViewModel> LinkedDocuments { get; set; }

        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        public TaskCreateData ActiveTask { get; set; }

        public List<SelectedPerformedTaskModel> SelectedPerformedTasks { get; set; }

        public string CaseNumber { get; set; }
    }
}
