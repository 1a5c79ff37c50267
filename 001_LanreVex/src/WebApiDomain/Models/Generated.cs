/*
 * Declares plain data classes shaped like database rows and query results: one very wide parameter
 * record, several row shapes with audit columns, a few query result shapes and a single-column
 * result. None of the classes has behavior. Every member is a public auto-property, so values
 * arrive from whatever loads or binds these objects and leave through whatever reads them, with no
 * call order to follow. Links between classes exist only as navigation properties; six of them
 * carry [ForeignKey] attributes naming the scalar property that holds the link value. Nullable
 * value types mark values that may be absent, while non-nullable ones read as zero or
 * DateTime.MinValue when nothing was assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{ 
    /// <summary>
    /// Holds a single wide set of parameters as independent auto-properties, so assigning a value
    /// runs no check or conversion and the object keeps whatever was loaded or set. Many flags are
    /// typed as string rather than bool, so code that reads them has to compare the text itself.
    /// </summary>
    public class VpaSysParam
    {
        /// <summary>
        /// Nullable, so null stands for a missing date; code that reads it must check HasValue
        /// before using .Value, or an InvalidOperationException is thrown.
        /// </summary>
        public DateTime? AdGldateOpen { get; set; }
        public string AcGlacctBuy { get; set; }
        public string AcGlacctSup { get; set; }
        public string AcBankPrimaryPrefix { get; set; }
        public string AcBankPrimarySufix { get; set; }
        /// <summary>
        /// Rounding amounts here and at AnRoundValue, AnRoundQntty, AnRoundPrice, AnRoundDim,
        /// AnRoundReceiving, AnRoundTfc and AnRoundValueOc are decimal, so they combine with other
        /// decimal amounts without binary floating-point error. An unset one reads as 0m.
        /// </summary>
        public decimal AnRoundT { get; set; }
        public string AcPrimCurrency { get; set; }
        public string AcCountry { get; set; }
        public string AcVatcodeWithoutTaxInc { get; set; }
        public string AcVatcodeWithoutTaxOut { get; set; }
        /// <summary>
        /// Non-nullable int, so a row without a value still reads as 0 here; zero can't be told
        /// apart from absent.
        /// </summary>
        public int AnDefDaysForOrderValid { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// Nullable user number paired with AdTimeChg above; both can be null together, so neither
        /// field alone proves the row was changed.
        /// </summary>
        public int? AnUserChg { get; set; }
        public string AcOurCompany { get; set; }
        /// <summary>
        /// The attribute names AcOurCompany as the property holding the link value, so this
        /// navigation and the string key describe one relationship. The navigation stays null
        /// unless the related THeSetSubj is loaded or assigned, even when AcOurCompany has a value.
        /// </summary>
        [ForeignKey("AcOurCompany")]
        public THeSetSubj AcOurCompanyNavigation { get; set; }
        public decimal AnDirectCost { get; set; }
        public string AcBankPricePrefix { get; set; }
        public string AcBankPriceSufix { get; set; }
        public string AcMakeCalc { get; set; }
        public string AcRewOfCalcSalePrice { get; set; }
        public string AcOrderPricePrStCalc { get; set; }
        public string AcCalcPriceItemPrSt { get; set; }
        public decimal AnPerVatforDeviaInPrice { get; set; }
        public string AcModel { get; set; }
        public string AcConsig { get; set; }
        public string AcPrice0 { get; set; }
        public string AcPrice1 { get; set; }
        public string AcPrice2 { get; set; }
        public string AcPrice3 { get; set; }
        public string AcPrice4 { get; set; }
        public string AcFormulaProdSt { get; set; }
        public string AcFormulaPriceRate { get; set; }
        public string AcFormulaBuyPrice { get; set; }
        public string AcIsClerkChangble { get; set; }
        public string AcStockForMadeItems { get; set; }
        public string AcSpcalcBase { get; set; }
        public DateTime? AdAuthorDateIn { get; set; }
        public string AcAutoDateCtrlOnEntry { get; set; }
        public string AcFillRefFromSubj { get; set; }
        public string AcWayOfCalcDist { get; set; }
        public string AcWodocType { get; set; }
        public string AcSetOfItem { get; set; }
        public string AcBankDutyPrefix { get; set; }
        public string AcBankDutySufix { get; set; }
        public string AcFieldSa { get; set; }
        public string AcFieldSb { get; set; }
        public string AcFieldSc { get; set; }
        public string AcFieldNa { get; set; }
        public string AcFieldNb { get; set; }
        public string AcPopayPurpose1 { get; set; }
        public string AcPopayPurpose2 { get; set; }
        public string AcPopayPurpose3 { get; set; }
        public string AcPocreditr1 { get; set; }
        public string AcPocreditr2 { get; set; }
        public string AcPocode1 { get; set; }
        public string AcPocode2 { get; set; }
        public string AcPocode3 { get; set; }
        public string AcPobankAcctCreditr1 { get; set; }
        public string AcPobankAcctCreditr2 { get; set; }
        public string AcPobankAcctCreditr3 { get; set; }
        public string AcPowrtPayrPost { get; set; }
        public string AcPofillIntDocToRef { get; set; }
        public string AcSeparSaleCalc { get; set; }
        /// <summary>
        /// Unlike AnDecPlacesPrice and AnDecPlacesQty, this one is int?, so readers must handle
        /// null as well as a count.
        /// </summary>
        public int? AnDecPlacesValue { get; set; }
        public int AnQtyInCodeLen { get; set; }
        public string AcQtyInCodeCont { get; set; }
        public string AcPrnSubjAdressOrder { get; set; }
        public string AcItemCalcPrStPrice { get; set; }
        public string AcSetsItemSrchSubjCode { get; set; }
        public string AcDutySerialNo { get; set; }
        public int AnDecPlacesPrice { get; set; }
        public int AnDecPlacesQty { get; set; }
        public string AcItemContFaktor { get; set; }
        public string AcWayOfCalcDistSum { get; set; }
        public string AcItemMethCalcUm2qntty { get; set; }
        public string AcItemUm2qnttyRound { get; set; }
        public string AcGlautoWrtInvoInConf { get; set; }
        public string AcGlautoWrtInvoOutConf { get; set; }
        public string AcSetsItemPrnSubjCode { get; set; }
        public string AcGlacctAdv { get; set; }
        public decimal AnRoundValue { get; set; }
        public decimal AnRoundQntty { get; set; }
        public decimal AnRoundPrice { get; set; }
        /// <summary>
        /// Plain int with no range enforced here, so a negative or zero value is stored as given.
        /// </summary>
        public int AnMinLenOfPassword { get; set; }
        public string AcFieldSd { get; set; }
        public string AcFieldSe { get; set; }
        public string AcFieldNc { get; set; }
        public string AcFieldNd { get; set; }
        public string AcFieldNe { get; set; }
        /// <summary>
        /// Lengths in this group are plain ints that default to 0. The Pmno variants further down
        /// are int?, so the same kind of value can be null there.
        /// </summary>
        public int AnGenerItemNoLen { get; set; }
        public string AcGenerItemNoConst { get; set; }
        public string AcGenerItemNoField { get; set; }
        public int AnGenerItemNoFieldLen { get; set; }
        public int AnGenerItemNoField2Len { get; set; }
        public int AnGenerSubjNoLen { get; set; }
        public string AcGenerSubjNoConst { get; set; }
        public string AcGenerSubjNoField { get; set; }
        public int AnGenerSubjNoFieldLen { get; set; }
        public string AcCalcInvoInFallDue { get; set; }
        public string AcCalcInvoOutFallDue { get; set; }
        public string AcAutoPostDateDocInvoOut { get; set; }
        public string AcAutoPostDateDocInvoIn { get; set; }
        public int AnLastSetOff { get; set; }
        public string AcChaPrStIdent { get; set; }
        public string AcDutyCalcMeth { get; set; }
        public decimal AnRoundDim { get; set; }
        public string AcItemEanfield { get; set; }
        public string AcItemEanconst { get; set; }
        public string AcItemEancheck { get; set; }
        /// <summary>
        /// Declared as int despite the Ac prefix that the string members carry, so it defaults to 0
        /// and can't be null. The same holds for AcItemCodeEantype.
        /// </summary>
        public int AcItemEantype { get; set; }
        public string AcItemCodeEanconst { get; set; }
        public string AcItemCodeEanfield { get; set; }
        public string AcItemCodeEancheck { get; set; }
        public int AcItemCodeEantype { get; set; }
        public string AcOrderPrStIsRound { get; set; }
        public string AcCalcInvoInFxrate { get; set; }
        public string AcOrderFillMethClerk { get; set; }
        public string AcLinkDoc1FillCtrl { get; set; }
        public string AcLinkDoc2FilCtrl { get; set; }
        /// <summary>
        /// Each of the several nullable DateTime members in this class stands alone; nothing here
        /// keeps an open date before a close date or ties them to one another.
        /// </summary>
        public DateTime? AdMoveOpenDate { get; set; }
        public DateTime? AdGldateClose { get; set; }
        public string AcComment { get; set; }
        public string AcOrderContStock { get; set; }
        public string AcWoownPriceType { get; set; }
        public decimal AnAcctMinProfMargin { get; set; }
        public string AcProdToSlryDbname { get; set; }
        public string AcGldocTypeClose { get; set; }
        public string AcGldocTypeOpen { get; set; }
        /// <summary>
        /// Non-nullable int, so an unset value reads as 0.
        /// </summary>
        public int AnMaxMinKey { get; set; }
        public string AcAcctOpenState { get; set; }
        public string AcMovePosapprClose { get; set; }
        public string AcRmasrchBuyerOnSn { get; set; }
        public string AcFieldSf { get; set; }
        public string AcFieldSg { get; set; }
        public string AcFieldNf { get; set; }
        public string AcFieldNg { get; set; }
        public string AcIdentAnySelectSrch { get; set; }
        public string AcIdentLookUpSelectIdent { get; set; }
        public string AcIdentLookUpSelectName { get; set; }
        public string AcFieldSalookUp { get; set; }
        public string AcFieldSblookUp { get; set; }
        public string AcFieldSclookUp { get; set; }
        public string AcFieldSdlookUp { get; set; }
        public string AcFieldSelookUp { get; set; }
        public string AcFieldSflookUp { get; set; }
        public string AcFieldSglookUp { get; set; }
        public string AcGlrecOfDebtSetOfWork { get; set; }
        public string AcGlrecOfDebtSetOfWorkCall { get; set; }
        public string AcGlrecOfDebtSetOfDoc { get; set; }
        public string AcGlrecOfDebtSetOfGarnish { get; set; }
        /// <summary>
        /// Decimal values with no declared scale here, so how many decimal places survive a save
        /// depends on the column they map to.
        /// </summary>
        public decimal AnFieldPna { get; set; }
        public int AnContBuyUnsettled { get; set; }
        public decimal AnFieldPnb { get; set; }
        public string AcFieldNh { get; set; }
        public string AcFieldNi { get; set; }
        public string AcFieldNj { get; set; }
        public string AcFieldSi { get; set; }
        public string AcFieldSh { get; set; }
        public string AcFieldSj { get; set; }
        public string AcFieldShlookUp { get; set; }
        public string AcFieldSilookUp { get; set; }
        public string AcFieldSjlookUp { get; set; }
        public int AnMaxNoOfInstall { get; set; }
        public int AnInstallDefDelay { get; set; }
        public int AnInstallDefType { get; set; }
        public string AcOrderStatusToDispDoc { get; set; }
        public string AcOrderToDispDocDefStatus { get; set; }
        public string AcGltrvlOrdPostSett { get; set; }
        public string AcVatcodeDefault { get; set; }
        public string AcInputWithoutSpctrl { get; set; }
        public DateTime? AdInputWithoutSpctrlDate { get; set; }
        public string AcAutoPostSellDeptCostDrv { get; set; }
        public string AcAutoPostRecvDeptCostDrv { get; set; }
        public string AcSetsItemChRtprice { get; set; }
        public string AcWofromBuyOrdType { get; set; }
        public string AcMovePospricePocr { get; set; }
        public string AcCalcInvoOutFxrate { get; set; }
        public string AcPrnPostCodesCountryDelim { get; set; }
        public string AcPrnPostCodesSeqNoDelim { get; set; }
        public DateTime? AdMoveNonMatOpenDate { get; set; }
        public string AcPrnPostCodeType { get; set; }
        public string AcGlcloseOnDeptCostDrv { get; set; }
        public string AcGlcloseOnDeptCostDrvV { get; set; }
        public string AcGlautoWrtConfInvoCons { get; set; }
        public string AcOrderReserv { get; set; }
        public string AcFillSalesCond { get; set; }
        public string AcAutoKnjFadeptCostDr { get; set; }
        /// <summary>
        /// byte? holds only 0 to 255, so assigning a larger int needs an explicit cast, which wraps
        /// in an unchecked context or throws in a checked one. Null means no length was given.
        /// </summary>
        public byte? AnDocKeyLenYear { get; set; }
        public byte? AnDocKeyLenDocType { get; set; }
        public byte? AnDocKeyLenNumber { get; set; }
        /// <summary>
        /// Raw byte arrays. Copying the object copies only the reference, so two copies share and
        /// can both change the same array.
        /// </summary>
        public byte[] AcCompanyImage { get; set; }
        public byte[] AcCustomLogoImage { get; set; }
        public string AcIdentLookUpName { get; set; }
        public string AcIdentLookUpIdent { get; set; }
        public string AcIdentAnySrch { get; set; }
        public string AcCompanyPrtTextB { get; set; }
        public string AcCompanyPrtTextA { get; set; }
        public string AcBankPrimary { get; set; }
        public string AcBankPrice { get; set; }
        public string AcBankDuty { get; set; }
        public int? AnGenerPmnoLen { get; set; }
        public string AcGenerPmnoConst { get; set; }
        public string AcGenerPmnoField { get; set; }
        public int? AnGenerPmnoFieldLen { get; set; }
        public int? AnGenerPmnameNoLen { get; set; }
        public string AcGenerPmnameNoConst { get; set; }
        public string AcGenerPmnameNoField { get; set; }
        public int? AnGenerPmnameNoFieldLen { get; set; }
        public string AcRefNoType { get; set; }
        public string AcRefNoFormat { get; set; }
        public string AcVatcodeFlatRate { get; set; }
        public string AcStockNewRecord { get; set; }
        public string AcCheckVatNo { get; set; }
        public string AcChgOrdDelDl { get; set; }
        public string AcPrnCompAddressOrder { get; set; }
        public string AcPrnSubjAddressOrder { get; set; }
        public string AcDocKeyType { get; set; }
        public string AcClassifInf { get; set; }
        public string AcIsObligRefFromSubj { get; set; }
        public string AcGlautoWrtCashRegConf { get; set; }
        public string AcTransportCalcType { get; set; }
        public int AnOirecordCount { get; set; }
        public int? AnIdentMaxPicSize { get; set; }
        public string AcPriorityTouchProfile { get; set; }
        public string AcDroe { get; set; }
        public string AcOrderAcctFromStatus { get; set; }
        public string AcOrderAcctToStatus { get; set; }
        public string AcOrderAcctStatusAcct { get; set; }
        public string AcFieldDa { get; set; }
        public string AcFieldDb { get; set; }
        public string AcFieldDc { get; set; }
        public string AcFieldDd { get; set; }
        public string AcAutoInputSubj { get; set; }
        public string AcAutoInputSubjType { get; set; }
        /// <summary>
        /// Nullable int despite the Ac prefix; null and 0 are distinct states here.
        /// </summary>
        public int? AcAutoInputSubjLen { get; set; }
        public string AcAutoInputSubjVat { get; set; }
        public string AcAutoInputSubjRegNo { get; set; }
        public string AcSetSubjRequiredFields { get; set; }
        public string AcTransPickList { get; set; }
        public string AcSysLogEventsEnabled { get; set; }
        public string AcIsMasterShareCb { get; set; }
        public string AcFillFullNameTo { get; set; }
        public string AcFillShortNameTo { get; set; }
        /// <summary>
        /// Plain ints with no minimum or maximum set here, so 0 is both the default and a legal
        /// value.
        /// </summary>
        public int AnPassEntropy { get; set; }
        public int AnPassValidDays { get; set; }
        public int AnPassValidDaysChk { get; set; }
        public string AcCalcExciseSi { get; set; }
        public string AcPdfexportEmbeddedFonts { get; set; }
        public string AcOrderAcctOblig { get; set; }
        public string AcVatcodeWithoutTaxOutSt { get; set; }
        public string AcBakPassword { get; set; }
        public string AcMaps { get; set; }
        public string AcFiscalSupervisor { get; set; }
        public DateTime? AdFiscalDate { get; set; }
        public DateTime? AdFiscalDateNew { get; set; }
        public int? AnFiscalDelayHours { get; set; }
        public string AcActionRebateOnly { get; set; }
        public string AcBankPdvprefix { get; set; }
        public string AcBankPdvsufix { get; set; }
        public string AcBankPdv { get; set; }
        public string AcFiscalTaxType { get; set; }
        public string AcFiscalMark1 { get; set; }
        public string AcFiscalMark2 { get; set; }
        public DateTime? AdFiscStartCounter { get; set; }
        public string AcFiscalServer { get; set; }
        public string AcLicReExport { get; set; }
        public decimal AnRoundReceiving { get; set; }
        public string AcItemEansnt { get; set; }
        public string AcValueToZero { get; set; }
        public string AcItemCopyPrSt { get; set; }
        public string AcFiscalCurrentUser { get; set; }
        public string AcFiscalCurrentUserPos { get; set; }
        public DateTime? AdDocArcDate { get; set; }
        public string AcDocArcDocType { get; set; }
        public string AcDocArcMove { get; set; }
        public string AcDocArcOrder { get; set; }
        public decimal AnRoundTfc { get; set; }
        public string AcSetSubjPriceItemToday { get; set; }
        public string AcVatduplicateNotAllowed { get; set; }
        public string AcSetItemRequiredFields { get; set; }
        public string AcValueToLastPurchPrice { get; set; }
        public decimal? AnAcctMinProfMarginOrder { get; set; }
        public string AcDocArcUpdSets { get; set; }
        public string AcDocArcEoykey { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public string AcHub3 { get; set; }
        public string AcFiscalPinclerk { get; set; }
        public string AcUseResponsiblePerson { get; set; }
        public int AnGenerCdrvNoLen { get; set; }
        public string AcGenerCdrvNoConst { get; set; }
        public string AcGenerCdrvNoField { get; set; }
        public int AnGenerCdrvNoFieldLen { get; set; }
        public string AcCalcSerial { get; set; }
        public DateTime? AdMoveSerialOpenDate { get; set; }
        public string AcAdvancePaymentFisc { get; set; }
        public string AcStockStartInventory { get; set; }
        public string AcVatcodeExcluded { get; set; }
        public string AcFillDeptFromPersonResp { get; set; }
        public string AcAutoFiscalise { get; set; }
        public int AnFiscVersion { get; set; }
        public string AcFiscPrinter { get; set; }
        public string AcFiscInputFolder { get; set; }
        public string AcFiscOutputBackup { get; set; }
        public string AcFiscOutputFolder { get; set; }
        public string AcFiscUseGlobal { get; set; }
        public string AcUseReceiveVat { get; set; }
        public DateTime? AdCustMatOpenDate { get; set; }
        /// <summary>
        /// The only double in the class. Combining it with the decimal members needs an explicit
        /// conversion, and comparisons can pick up binary rounding error.
        /// </summary>
        public double AnForPayWarning { get; set; }
        /// <summary>
        /// Decimal coefficient that defaults to 0m. Multiplying by it while it is unset gives zero
        /// rather than an error.
        /// </summary>
        public decimal AnReverseChargeCoefficient { get; set; }
        public string AcVatnonResOut { get; set; }
        public int AnDefaultDeliveryDeadline { get; set; }
        public int AnPosVersion { get; set; }
        public string AcFiscalDeviceFix { get; set; }
        public string AcRegNoDuplicateNotAllowed { get; set; }
        public string AcExternalIdcontrol { get; set; }
        public string AcGenerSubjNoConstGdpr { get; set; }
        public string AcLogGdpr { get; set; }
        public string AcTruncNotesGdpr { get; set; }
        public int AnReportPreviewKind { get; set; }
        public string AcUsePvvalues { get; set; }
        public string AcFiscalNoDuplicate { get; set; }
    }

    /// <summary>
    /// Flat row of text columns plus one int, with no navigation properties, so nothing related is
    /// ever loaded along with it.
    /// </summary>
    public class VPaSysReportSelect
    {
        public string AcReport { get; set; }
        public string AcName { get; set; }
        public string AcFormName { get; set; }
        public string AcKeyShortCut { get; set; }
        public int AnQid { get; set; }
        public string AcPreview { get; set; }
        public string AcDefaultPrinter { get; set; }
    }

    /// <summary>
    /// Row shape that links to a TPaUser through AnUserId and also carries a contact navigation and
    /// a list of TPaGranules.
    /// </summary>
    public class VPaSysUsersSelect
    {
        public string AcUserId { get; set; }
        public string AcWorker { get; set; }
        public string AcDept { get; set; }
        public string AcSurname { get; set; }
        public string AcName { get; set; }
        public string AcPhone { get; set; }
        public string AcSubjectWorker { get; set; }
        public int AnUserId { get; set; }
        /// <summary>
        /// Names AnUserId as the link for AnUser. Because AnUserId is a non-nullable int, this
        /// relationship always has a key value, even if that value is 0.
        /// </summary>
        [ForeignKey("AnUserId")]
        public TPaUser AnUser { get; set; }
        public string AcSex { get; set; }
        public string AcActive { get; set; }
        public int AnQId { get; set; }
        /// <summary>
        /// Has no [ForeignKey] attribute, so unlike AnUser, which scalar property links it is not
        /// stated in this class.
        /// </summary>
        public THeSetSubjContact THeSetSubjContactNavigation { get; set; }
        /// <summary>
        /// Has no initializer, so the list starts as null rather than empty. Callers must create it
        /// before adding to it or check it before enumerating.
        /// </summary>
        public List<TPaGranules> Granules { get; set; }
    }

    /// <summary>
    /// Log row with its own audit columns that points at a TPaWorkflowTaskInstance through a
    /// nullable key.
    /// </summary>
    public class VPaWorkflowTaskLog
    {
        public int? AnWorkflowInstanceKey { get; set; }
        public string AcTaskName { get; set; }
        public string AcTaskDesc { get; set; }
        public string AcTaskComments { get; set; }
        public string AcTaskTitle { get; set; }
        public int AnQid { get; set; }
        public int? AnTaskInstanceKey { get; set; }
        /// <summary>
        /// AnTaskInstanceKey is int?, so the link is optional: a null key means the row refers to
        /// no task instance and the navigation stays null.
        /// </summary>
        [ForeignKey("AnTaskInstanceKey")]
        public TPaWorkflowTaskInstance TPaWorkflowTaskInstanceNavigation { get; set; }
        public DateTime? AdEventDate { get; set; }
        public string AcOperation { get; set; }
        public string AcUser { get; set; }
        public string AcInfo { get; set; }
        public string AcInfo2 { get; set; }
        /// <summary>
        /// All four audit members are nullable here, unlike the non-nullable audit fields in
        /// THrSetHourWork and THeSetHourWorkM below.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Row of document-level values. The three money members are non-nullable decimals, so an
    /// absent amount reads as 0m.
    /// </summary>
    public class VPxPosxstorno
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateVat { get; set; }
        public string AcReceiver { get; set; }
        public string AcIssuer { get; set; }
        public string AcDept { get; set; }
        public decimal AnForPay { get; set; }
        public decimal AnValue { get; set; }
        public decimal AnVat { get; set; }
        public string AcContactPrsn { get; set; }
        public string AcDocType { get; set; }
        public string AcPrsn3 { get; set; }
    }

    /// <summary>
    /// Row with three navigations, two of which share AcDocType as all or part of their link value.
    /// </summary>
    public class VRwInventoryLink
    {
        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public string AcReceiver { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcVerifyStatus { get; set; }
        public string AcName { get; set; }
        public string AcKeyV { get; set; }
        public string AcKeyM { get; set; }
        /// <summary>
        /// AcKey serves as the link to VHeMoveInventory.
        /// </summary>
        [ForeignKey("AcKey")]
        public VHeMoveInventory AcKeyNavigation { get; set; }
        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        /// <summary>
        /// The comma-separated list declares a two-part link. The order AcDocType, then
        /// AcVerifyStatus, must match the order of the key parts on TPaSetDocTypeStat, or the parts
        /// are paired with the wrong columns. AcDocType also feeds the single-part link above, so
        /// changing it moves both navigations.
        /// </summary>
        [ForeignKey("AcDocType, AcVerifyStatus")]
        public TPaSetDocTypeStat AcVerifyStatusNavigation { get; set; }
    }

    /// <summary>
    /// Result shape whose members start with a lowercase letter except AbsenceTypeName. Anything
    /// that binds or serializes by property name sees these exact spellings, so renaming a member
    /// changes what it matches.
    /// </summary>
    public class CalendarLeaderApprQuery
    {
        /// <summary>
        /// Non-nullable int; a row without a value reads as 0.
        /// </summary>
        public int anQId { get; set; }
        public string acWorker { get; set; }
        public string acLeader { get; set; }
        public string acType { get; set; }
        public string acType2 { get; set; }
        public DateTime? adDateStart { get; set; }
        public DateTime? adDateEnd { get; set; }
        public string acNote { get; set; }
        public string acStatus { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int? anUserChg { get; set; }
        public string acNoteLeader { get; set; }
        public DateTime? adClaimTime { get; set; }
        public string AbsenceTypeName { get; set; }
    }

    /// <summary>
    /// Query row mixing nullable dates with non-nullable ints.
    /// </summary>
    public class OpenRecordsQuery
    {
        public int AnQId { get; set; }
        public string AcWorker { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string AcType2 { get; set; }
        public string AcName { get; set; }
        public string AcIconName { get; set; }
        /// <summary>
        /// Plain int, so a missing value reads as 0 rather than null.
        /// </summary>
        public int AnColorBack { get; set; }
        public string AcCalendarId { get; set; }
        public DateTime? AdDate { get; set; }
    }

    /// <summary>
    /// Query row whose casing is mixed: acCostDrv, acET and the two dates start lowercase while the
    /// rest start uppercase. Name-based binding depends on these exact spellings.
    /// </summary>
    public class SalaryImportReportQuery
    {
        public int AnQId { get; set; }
        public string AcWorker { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string AcDeptTR { get; set; }
        public string acCostDrv { get; set; }
        public string acET { get; set; }
        public DateTime? adDateStart { get; set; }
        public DateTime? adDateEnd { get; set; }
    }

    /// <summary>
    /// Holds a single int; a result that supplies no value leaves it at 0.
    /// </summary>
    public class SpExecCalendarResult
    {
        public int AnQId { get; set; }
    }

    /// <summary>
    /// Setting rows whose value is always a string in AcValue. Callers who need numbers, dates or
    /// flags must parse it themselves and handle text that fails to parse.
    /// </summary>
    public class THePosSetting
    {
        public string AcDocType { get; set; }
        public string AcSettingGroup { get; set; }
        public string AcSetting { get; set; }
        public string AcName { get; set; }
        public string AcValue { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Row with nullable numeric values and non-nullable audit fields.
    /// </summary>
    public class THrSetHourWork
    {
        public string AcCode { get; set; }
        public string AcShiftType { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// AnBegin and AnEnd are both nullable and independent. Nothing here requires AnBegin to be
        /// at most AnEnd or both to be set together.
        /// </summary>
        public int? AnBegin { get; set; }
        public int? AnEnd { get; set; }
        public int? AnDelayDays { get; set; }
        public string AcEt { get; set; }
        public int AnUserIns { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset timestamp reads as DateTime.MinValue instead of null.
        /// The same holds for AdTimeChg and the audit fields of THeSetHourWorkM.
        /// </summary>
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        public string AcEtBefore { get; set; }
        public string AcEtAfter { get; set; }
        public string AcEtType { get; set; }
        public string AcDept { get; set; }
        public int AnQid { get; set; }
    }

    /// <summary>
    /// Carries the same AcCode and AcShiftType pair as THrSetHourWork but separate type members for
    /// before and after. It has no navigation, so nothing ties the two classes together here.
    /// </summary>
    public class THeSetHourWorkM
    {
        public string AcCode { get; set; }
        public string AcShiftType { get; set; }
        public string AcEtBefore { get; set; }
        public string AcEtAfter { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserChg { get; set; }
        public DateTime AdTimeChg { get; set; }
        public string AcEtTypeBef { get; set; }
        public string AcEtTypeAft { get; set; }
        public int AnQid { get; set; }
    }

    /// <summary>
    /// Trimmed result shape of THeSetHourWorkM without audit fields.
    /// </summary>
    public class THeSetHourWorkMQuery
    {
        public string AcCode { get; set; }
        /// <summary>
        /// Named ShiftType, not AcShiftType as in THeSetHourWorkM, so copying between the two by
        /// matching names would leave this member unset.
        /// </summary>
        public string ShiftType { get; set; }
        public string AcEtBefore { get; set; }
        public string AcEtAfter { get; set; }
        /// <summary>
        /// Non-nullable int; a row without a value reads as 0.
        /// </summary>
        public int AnQid { get; set; }
    }
}
