/*
 * Holds the whole state of one invoice screen: header and partner data, items and taxes, totals,
 * cashier and device choices, fiscalization status and codes, rounding and decimal place settings,
 * linked and canceled documents, parallel currency data and attached files. Apart from the
 * class-level InvoiceView attribute it has no behavior of its own. No list is created on
 * construction, so each stays null until the filling code assigns it, and views have to cope with
 * null. Several members share names with DocTypeViewModel and EditCompanySettingsModel, but the
 * rounding members here are int where the document type model uses decimal.
 */
using LanreVex.BackOffice.Models.Validators;
using LanreVex.Contracts.DataContracts;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    [InvoiceView]
    public class InvoiceViewModel
    {
        /// <summary>
        /// Id and Qid are nullable, so null stays distinct from a stored value of 0.
        /// </summary>
        public int? Id { get; set; }

        public int? Qid { get; set; }

        public string Uid { get; set; }

        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string InvoiceNumber { get; set; }

        public bool IsTaxPayer { get; set; }

        public string PartnerId { get; set; }

        public string PartnerName { get; set; }

        public string SelectedPartnerName { get; set; }

        public string PartnerWayOfSale { get; set; }

        public string PartnerAddress { get; set; }

        /// <summary>
        /// Nullable, so "no partner rebate" (null) differs from a rebate of 0.
        /// </summary>
        public decimal? PartnerRebate { get; set; }

        public int CashierId { get; set; }

        public bool IsCashRegisterOpened { get; set; }

        /// <summary>
        /// A non-nullable DateTime; if never set it holds DateTime.MinValue, not the current date.
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        public int? NumberOfDays { get; set; }

        public string PaymentMethodId { get; set; }

        /// <summary>
        /// Items and the other lists here are not created on construction, so code adding to them
        /// must assign a list first.
        /// </summary>
        public List<InvoiceItemViewModel> Items { get; set; }

        public List<InvoiceTaxViewModel> Taxes { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// The totals are nullable and C# lifted arithmetic gives null when any operand is null,
        /// for example TotalAmount - DiscountAmount is null whenever DiscountAmount is null.
        /// </summary>
        public decimal? TotalAmount { get; set; }

        public decimal? DiscountAmount { get; set; }

        public decimal? TaxAmount { get; set; }

        public decimal? ToPayAmount { get; set; }

        public string Currency { get; set; }

        public string PrimCurrency { get; set; }

        public DeviceListData Device { get; set; }

        public IEnumerable<SelectListItem> Cashiers { get; set; }

        public IEnumerable<InvoicePaymentMethodDataViewModel> PaymentMethods { get; set; }

        public List<string> PrintSettings { get; set; }

        public IEnumerable<SelectListItem> Devices { get; set; }

        public bool CertificateExists { get; set; }
        public bool IsFiscalSalesBookSelected { get; set; }

        public string FiscSalesBookDocNo { get; set; }

        public string FiscSalesBookSerNo { get; set; }

        public string FiscSalesBookSetNo { get; set; }

        public string Statement { get; set; }

        public string Status { get; set; }

        public string StatusDisplay { get; set; }

        public string Department { get; set; }

        public bool IsObligDept { get; set; }
        public string UserDepartment { get; set; }

        public string Warehouse { get; set; }

        public bool CustomerRabatAllowed { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }

        public bool OurCompIsName2 { get; set; }

        public string CorrType { get; set; }

        public string DefaultReport { get; set; }

        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }

        public string FxRateCalcOperation { get; set; }

        /// <summary>
        /// Same name and type as EditCompanySettingsModel.MaxCashPayment; reads 0 when not set.
        /// </summary>
        public decimal MaxCashPayment { get; set; }

        public string FiscalStatus { get; set; }

        /// <summary>
        /// If true invoice has not been fiscalized - enable fiscalization button, if false fiscalization has been initiated
        /// </summary>
        public bool CanFiscalize { get; set; }

        public bool FiscTraining { get; set; }

        /// <summary>
        /// If true invoice has not been fiscalized - enable print copy button
        /// </summary>
        public bool CanCancel { get; set; }

        /// <summary>
        /// True when is canceled and canceled located in main form in bottom. If is canceled and is not link then value is false
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// A plain decimal, so an unset value reads as 0.
        /// </summary>
        public decimal CanceledLinkForPay { get; set; }

        public string ProtectionCode { get; set; }

        public string FiscalizationCode { get; set; }

        public DateTime? FiscalDate { get; set; }

        #region Rounding settings

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string DefaultSubjWayOfSale { get; set; }
        public string DefaultSubjWayOfSaleSupplier { get; set; }

        /// <summary>
        /// RoundPrice and RoundT are int here but decimal in DocTypeViewModel, so moving a value
        /// across needs a cast that truncates, for example (int)2.7m yields 2.
        /// </summary>
        public int RoundPrice { get; set; }
        public int RoundItem { get; set; }
        public int RoundPos { get; set; }
        public int RoundPosItem { get; set; }
        public int RoundT { get; set; }

        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public string SelectedCountry { get; set; }

        public string LinkedJournal { get; set; }

        public string LinkedJournalView { get; set; }

        public string MachineName { get; set; }

        /// <summary>
        /// Used to determine if pfr round items should be used (depends on tax type)
        /// </summary>
        public bool UseFiscalPrinterRounding { get; set; }

        public string PinUrlLPFR { get; set; }

        public string AttentionUrlPFR { get; set; }

        public string FiscalWorkplaceId { get; set; }

        public bool IsInitialized { get; set; }

        #endregion

        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        public bool CurrentClerk { get; set; }

        public string BuyerCostCenterId { get; set; }

        /// <summary>
        /// A nullable int kept beside the string BuyerCostCenterId; this class does not keep the
        /// two in step.
        /// </summary>
        public int? BuyerCostCenterIdDef { get; set; }

        /// <summary>
        /// Ident of the buyer.
        /// </summary>
        public int? BuyerIdDef { get; set; }

        /// <summary>
        /// description of the buyer.
        /// </summary>
        public string BuyerID { get; set; }

        public string SpecPayment { get; set; }

        public DateTime? MoveNonMatOpenDate { get; set; }

        public List<LinkMoveMoveViewModel> CanceledLinkAcKey { get; set; }
        public List<LinkMoveMoveViewModel> CanceledLinkAcKeyLnk { get; set; }
        public List<LinkMoveMoveViewModel> MoveAdvancePayment { get; set; }

        public List<ConnectionViewModel> OrderConnections { get; set; }
        public List<ConnectionViewModel> DocMoveConnections { get; set; }
        public List<ConnectionViewModel> LinkedDocuments { get; set; }

        public string ParallelCurrency { get; set; }
        public string ParallelPaymentMethod { get; set; }
        /// <summary>
        /// A plain decimal that reads 0 when not set, and dividing a decimal by 0 throws
        /// DivideByZeroException, so a rate must be assigned before it is used as a divisor.
        /// </summary>
        public decimal ParallelCurrencyFxRate { get; set; }

        public bool POSFinancialOnly { get; set; }

        public bool FiscalizeTip { get; set; }

        public bool AutoInvoSerialNo { get; set; }

        public string AcEnterSns { get; set; }

        public string AcEnterSnk { get; set; }

        public string AcEnterSnp { get; set; }

        public string AcEnterSne { get; set; }

        public string AcEnterSno { get; set; }

        public string IdentLookupSearchSerialNoDueDate { get; set; }
        public string DocTypeTipFiscalization { get; set; }

        public string Protocol { get; set; }
        public bool DisplayProtocol { get; set; }

        public string SetsItemSrchSubjCode { get; set; }

        public string DocTypeAdvancePymnt { get; set; }

        public bool UpdateNoteClerk { get; set; }

        public string DocTypeDms { get; set; }

        public string DocTypeClassification { get; set; }

        public string PreviewImage { get; set; }

        /// <summary>
        /// Files stays null until assigned, which is different from an empty list of attachments.
        /// </summary>
        public List<FileData> Files { get; set; }

        public int? DocumentKey { get; set; }

        public bool DocumentTabActive { get; set; }

        public bool IsFiscalWorkplaceClosed { get; set; }
    }
}
