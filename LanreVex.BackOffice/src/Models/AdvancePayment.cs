/*
 * Data shapes for advance-payment screens: creating or editing one document, cancelling, listing
 * cancel candidates, and confirming a batch. All four classes are plain auto-property bags with no
 * behaviour of their own. Controllers fill them and views read them back. AdvancePaymentCreateData
 * carries the document header, the company defaults and rounding settings, the invoice items, and
 * the outcome flags of a save. Reference properties, including every list, start null. Among all
 * the properties, only FxRate has an initializer.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Serves as both input and output: the form values, the settings needed to render the form,
    /// and the Success and Error outcome all live on the same instance.
    /// </summary>
    public class AdvancePaymentCreateData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        /// <summary>
        /// Uses the contracts enum, so it defaults to that enum's zero value when not assigned.
        /// </summary>
        public AdvancePaymentType AdvancePaymentType { get; set; }
        public string Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverAddress { get; set; }
        /// <summary>
        /// The rabate decimals default to 0 when the caller leaves them unset.
        /// </summary>
        public decimal ReceiverRabate { get; set; }
        public string Issuer { get; set; }
        public string IssuerId { get; set; }
        public string IssuerName { get; set; }
        public string IssuerAddress { get; set; }
        public decimal IssuerRabate { get; set; }
        public string ThirdPartyId { get; set; }
        public string ThirdParty { get; set; }
        public string ThirdPartyName { get; set; }
        public string ThirdPartyAddress { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// The nullable dates stay null until set, which lets a view tell "not entered" apart from
        /// a real date.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime? ExpectedDeliveryDate { get; set; }
        public DateTime? TaxDate { get; set; }
        public DateTime? AdvancePaymentDate { get; set; }
        public string WayOfSale { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodId { get; set; }
        /// <summary>
        /// Holds a nullable numeric id next to the Clerk string; nothing here keeps the two in
        /// step.
        /// </summary>
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        /// <summary>
        /// Price, PriceWithVAT, VAT and Discount are stored as given; this class does not compute
        /// one from another.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal Discount { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string Order { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderForm { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public string Note { get; set; }
        public string Title { get; set; }
        public string TitleText { get; set; }
        public string Currency { get; set; }
        public string CompanyCurrency { get; set; }
        public string Reference { get; set; }
        public bool CanFiscalize { get; set; }
        public string FiscalNumber { get; set; }
        public string FiscalCode { get; set; }
        public bool CanceledInvoice { get; set; }
        /// <summary>
        /// All four CanceledLink lists are null until assigned, so readers must check for null
        /// before enumerating them.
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
        /// <summary>
        /// Defaults to 1 rather than 0, so a new instance carries a neutral rate until a real rate
        /// is assigned.
        /// </summary>
        public decimal FxRate { get; set; } = 1;
        /// <summary>
        /// The decimal-place defaults are plain ints that start at 0 when not set.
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
        public bool IsVATObligee { get; set; }
        public bool IsTaxPeriodLocked { get; set; }
        public string TaxPeriodError { get; set; }
        public string FiscalStatus { get; set; }
        public string SelectedCountry { get; set; }
        public bool IsObligDept{ get; set; }
        public string UserDepartment { get; set; }
        public bool FillDeptFromCostDrv { get; set; }
        public bool FilterDeptForCostDrv { get; set; }
        public bool OurCompIsName2 { get; set; }
        public string CalcFxRateDateType { get; set; }
        public string BuyerCostCenterId { get; set; }
        public int? BuyerCostCenterIdDef { get; set; }
        public int? BuyerIdDef { get; set; }
        public string BuyerID { get; set; }
        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        public string CurrencyFxRateType { get; set; }
        public string FxRateCalcOperation { get; set; }
        /// <summary>
        /// The two decimal rounding settings and the five int rounding values below are separate
        /// properties; nothing in this class ties them together.
        /// </summary>
        public decimal RoundTSetting { get; set; }
        public decimal RoundValueSetting { get; set; }
        public int RoundT { get; set; }
        public int RoundValue { get; set; }
        public int RoundPrice { get; set; }
        public int RoundTfc { get; set; }
        public int RoundValueOc { get; set; }
        public bool FillRefFromSubj { get; set; }
        public bool FillDeptFromPersonResp { get; set; }
        public string Protocol { get; set; }
        public string SetsItemSrchSubjCode { get; set; }
        public decimal MaxCashPayment { get; set; }
        /// <summary>
        /// Items can arrive as a raw JSON string or as a typed list; the class itself never
        /// converts between the two.
        /// </summary>
        public string InvoiceItemsJsonString { get; set; }
        public List<InvoiceItemFormViewModel> InvoiceItems { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
        /// <summary>
        /// Success and Error report the result of an operation on the same object that carried its
        /// input.
        /// </summary>
        public bool Success { get; set; }
        public string Error { get; set; }
        public List<string> PrintSettings { get; set; }
        public List<ConnectionViewModel> OrderConnections { get; set; }
        public List<ConnectionViewModel> AdvancePaymentConnections { get; set; }
        public List<ConnectionViewModel> DocMoveConnections { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }
        public TaskCreateData ActiveTask { get; set; }
    }
    
    /// <summary>
    /// Date and DateRate are non-nullable, so they read as DateTime.MinValue if never assigned.
    /// </summary>
    public class AdvancePaymentCancelViewModel
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string Subject { get; set; }
        public AdvancePaymentType AdvancePaymentType { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateRate { get; set; }
    }
    
    /// <summary>
    /// Date here is a string, unlike the other models in this file. Difference and ForClosing are
    /// stored values and are not derived from TotalPrice and Paid.
    /// </summary>
    public class AdvancePaymentCancelItemViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Subject { get; set; }
        public string Currency { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal Paid { get; set; }
        public decimal Difference { get; set; }
        public decimal ForClosing { get; set; }
        public string Marked { get; set; }
        public string CreateNewDoc { get; set; }
        public string Date { get; set; }
    }
    
    /// <summary>
    /// MinAcKey and MaxAcKey bound a range of keys, and FormattedList is a ready-to-display string.
    /// </summary>
    public class AdvancePaymentConfirmationViewModel
    {
        public string MinAcKey { get; set; }
        public string MaxAcKey { get; set; }
        public string FormattedList { get; set; }
        public string Error { get; set; }
        public List<ConnectionViewModel> AdvancePaymentConnections { get; set; }
    }
}
