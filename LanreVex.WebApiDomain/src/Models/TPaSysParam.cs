/*
 * Declares plain data classes whose members are all auto-implemented get/set properties with no
 * logic, so they share no state and need no particular call order. TPaSysParam is by far the
 * widest: one row of the tPA_SysParam table, bound by the Table attribute, with over three hundred
 * scalar properties followed by six virtual references to THeSetSubj. The eight smaller classes
 * after it are row or input shapes with the same prefix-style naming, apart from TPaUserInsert.
 * Whether a property is a nullable or non-nullable value type decides what a new instance holds
 * and whether a NULL from storage can be placed in it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// The attribute fixes the mapped table name, so EF Core uses tPA_SysParam whatever the class
    /// or DbSet is called. No property carries a Column attribute, so by default each maps to a
    /// column named after the property, and renaming a property changes the column it targets.
    /// </summary>
    [Table("tPA_SysParam")]
    public class TPaSysParam
    {
        /// <summary>
        /// Nullable DateTime, so a NULL column reads back as null. The non-nullable value-type
        /// properties in this class (decimal, int, double) instead start at zero on a new instance
        /// and cannot receive NULL; EF Core reports an error when it tries to materialise one into
        /// them.
        /// </summary>
        public DateTime? AdGldateOpen { get; set; }
        public string AcGlacctBuy { get; set; }
        public string AcGlacctSup { get; set; }
        public string AcBankPrimaryPrefix { get; set; }
        public string AcBankPrimarySufix { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an instance created in code and saved without assignment writes
        /// 0 here; the same holds for every non-nullable int and decimal below.
        /// </summary>
        public decimal AnRoundT { get; set; }
        public string AcPrimCurrency { get; set; }
        public string AcCountry { get; set; }
        public string AcVatcodeWithoutTaxInc { get; set; }
        public string AcVatcodeWithoutTaxOut { get; set; }
        public int AnDefDaysForOrderValid { get; set; }
        /// <summary>
        /// The AdTimeChg/AnUserChg pair here and the AdTimeIns/AnUserIns pair further down recur in
        /// most classes in this namespace, always as nullable DateTime and nullable int, so an
        /// unset value stays null rather than becoming zero.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcOurCompany { get; set; }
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
        /// <summary>
        /// Five parallel string slots numbered 0 to 4 with no array behind them; selecting one by a
        /// number means mapping exactly these five names, and a number outside 0 to 4 matches none
        /// of them.
        /// </summary>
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
        /// <summary>
        /// The lettered AcFieldS* and AcFieldN* properties continue further down, up to the letter
        /// j in both series; every one is a string, the N series included, and each S letter from a
        /// to j has a matching AcFieldS?lookUp string.
        /// </summary>
        public string AcFieldSa { get; set; }
        public string AcFieldSb { get; set; }
        public string AcFieldSc { get; set; }
        public string AcFieldNa { get; set; }
        public string AcFieldNb { get; set; }
        /// <summary>
        /// The numbered groups here differ in size: AcPopayPurpose, AcPocode and
        /// AcPobankAcctCreditr run from 1 to 3, while AcPocreditr stops at 2, so iterating them by
        /// index needs each group's own upper bound.
        /// </summary>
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
        /// Nullable, unlike AnDecPlacesPrice and AnDecPlacesQty further down, which are plain ints;
        /// reading this one needs a null check or a fallback such as GetValueOrDefault(), which
        /// yields 0.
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
        public int AnMinLenOfPassword { get; set; }
        public string AcFieldSd { get; set; }
        public string AcFieldSe { get; set; }
        public string AcFieldNc { get; set; }
        public string AcFieldNd { get; set; }
        public string AcFieldNe { get; set; }
        /// <summary>
        /// Item numbering uses a quartet of length, constant, field and field length, and the same
        /// shape repeats for Subj, Pmno, PmnameNo and Cdrv. The Item, Subj and Cdrv lengths are
        /// plain ints that default to 0, whereas the Pmno and PmnameNo lengths are int? and can be
        /// null.
        /// </summary>
        public int AnGenerItemNoLen { get; set; }
        public string AcGenerItemNoConst { get; set; }
        public string AcGenerItemNoField { get; set; }
        public int AnGenerItemNoFieldLen { get; set; }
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
        /// Typed int despite the Ac prefix that the neighbouring string properties use, and
        /// AcItemCodeEantype below is the same; assigning text to either does not compile, and a
        /// new instance holds 0.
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
        /// All three dates are nullable and stay null until set; a lifted comparison such as
        /// AdMoveOpenDate &gt; someDate is false whenever AdMoveOpenDate is null.
        /// </summary>
        public DateTime? AdMoveNonMatOpenDate { get; set; }
        public DateTime? AdMoveOpenDate { get; set; }
        public DateTime? AdGldateClose { get; set; }
        public string AcComment { get; set; }
        public string AcOrderContStock { get; set; }
        public string AcWoownPriceType { get; set; }
        /// <summary>
        /// Non-nullable decimal here, while AnAcctMinProfMarginOrder further down is decimal?, so
        /// code treating the two alike must handle null for the second.
        /// </summary>
        public decimal AnAcctMinProfMargin { get; set; }
        public string AcProdToSlryDbname { get; set; }
        public string AcGldocTypeClose { get; set; }
        public string AcGldocTypeOpen { get; set; }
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
        /// AnFieldPna and AnFieldPnb are the only AnField* properties and both are decimals,
        /// separated by the int AnContBuyUnsettled.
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
        public string AcPrnPostCodeType { get; set; }
        public string AcGlautoWrtConfInvoCons { get; set; }
        public string AcOrderReserv { get; set; }
        public string AcFillSalesCond { get; set; }
        public string AcAutoKnjFadeptCostDr { get; set; }
        public string AcGlcloseOnDeptCostDrv { get; set; }
        public string AcGlcloseOnDeptCostDrvV { get; set; }
        /// <summary>
        /// byte? limits these three values to 0 through 255 or null; casting a larger int in an
        /// unchecked context wraps, so (byte)300 stores 44.
        /// </summary>
        public byte? AnDocKeyLenYear { get; set; }
        public byte? AnDocKeyLenDocType { get; set; }
        public byte? AnDocKeyLenNumber { get; set; }
        public string AcDocKeyType { get; set; }
        public string AcPrnCompAddressOrder { get; set; }
        public string AcFirstRun { get; set; }
        public int? AnGenerPmnoLen { get; set; }
        public string AcGenerPmnoConst { get; set; }
        public string AcGenerPmnoField { get; set; }
        public int? AnGenerPmnoFieldLen { get; set; }
        public string AcRefNoType { get; set; }
        public string AcRefNoFormat { get; set; }
        public string AcVatcodeFlatRate { get; set; }
        public int? AnGenerPmnameNoLen { get; set; }
        public string AcGenerPmnameNoConst { get; set; }
        public string AcGenerPmnameNoField { get; set; }
        public int? AnGenerPmnameNoFieldLen { get; set; }
        public string AcStockNewRecord { get; set; }
        public string AcCheckVatNo { get; set; }
        public string AcChgOrdDelDl { get; set; }
        public string AcClassifInf { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// Binary content held as byte[]; a query that materialises the whole TPaSysParam entity
        /// reads this image and AcCustomLogoImage together with every other column.
        /// </summary>
        public byte[] AcCompanyImage { get; set; }
        public string AcIsObligRefFromSubj { get; set; }
        public string AcGlautoWrtCashRegConf { get; set; }
        public string AcIdentLookUpName { get; set; }
        public string AcIdentLookUpIdent { get; set; }
        public string AcIdentAnySrch { get; set; }
        public string AcCompanyPrtTextB { get; set; }
        public string AcCompanyPrtTextA { get; set; }
        public int AnGenerItemNoField2Len { get; set; }
        public string AcGlrecOfDebtSetOfWorkTy { get; set; }
        public string AcGlrecOfDebtSetOfWorkCallTy { get; set; }
        public string AcGlrecOfDebtSetOfDocTy { get; set; }
        public string AcGlrecOfDebtSetOfGarnishTy { get; set; }
        /// <summary>
        /// Distinct from AcPrnSubjAdressOrder above: the two names differ by one letter and map to
        /// separate columns, so a value written to one is not seen through the other.
        /// </summary>
        public string AcPrnSubjAddressOrder { get; set; }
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
        /// Typed int? despite the Ac prefix, among string AcAutoInputSubj* siblings; null here
        /// means unset, not zero.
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
        /// AnPassEntropy, AnPassValidDays and AnPassValidDaysChk are plain ints, as is
        /// AnMinLenOfPassword above, so a new instance starts each of them at 0.
        /// </summary>
        public int AnPassEntropy { get; set; }
        public int AnPassValidDays { get; set; }
        public int AnPassValidDaysChk { get; set; }
        public string AcCalcExciseSi { get; set; }
        public string AcPdfexportEmbeddedFonts { get; set; }
        public string AcOrderAcctOblig { get; set; }
        public byte[] AcCustomLogoImage { get; set; }
        public string AcVatcodeWithoutTaxOutSt { get; set; }
        public string AcBakPassword { get; set; }
        public string AcMaps { get; set; }
        public string AcFiscalSupervisor { get; set; }
        /// <summary>
        /// Both dates are nullable, and AnFiscalDelayHours below is int?; adding a TimeSpan to a
        /// null date through the lifted + operator yields null instead of throwing.
        /// </summary>
        public DateTime? AdFiscalDate { get; set; }
        public DateTime? AdFiscalDateNew { get; set; }
        public int? AnFiscalDelayHours { get; set; }
        public string AcActionRebateOnly { get; set; }
        public string AcBankPdvprefix { get; set; }
        public string AcBankPdvsufix { get; set; }
        public string AcFiscalTaxType { get; set; }
        public string AcFiscalMark1 { get; set; }
        public string AcFiscalMark2 { get; set; }
        public DateTime? AdFiscStartCounter { get; set; }
        public string AcFiscalServer { get; set; }
        public string AcLicReExport { get; set; }
        public decimal AnRoundReceiving { get; set; }
        public string AcItemEansnt { get; set; }
        public string AcItemCopyPrSt { get; set; }
        public string AcValueToZero { get; set; }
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
        public string AcRmabuyerIdentControl { get; set; }
        public string AcDocArcUpdSets { get; set; }
        public string AcDocArcServerName { get; set; }
        public string AcDocArcDatabaseName { get; set; }
        public string AcDocArcSchemaName { get; set; }
        public string AcDocArcEoykey { get; set; }
        /// <summary>
        /// Every AnRound* property in the class, from AnRoundT to this one, is a non-nullable
        /// decimal.
        /// </summary>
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
        public string AcFiscOutputFolder { get; set; }
        public string AcFiscOutputBackup { get; set; }
        public string AcFiscUseGlobal { get; set; }
        public string AcUseReceiveVat { get; set; }
        public int AnPosVersion { get; set; }
        public DateTime? AdCustMatOpenDate { get; set; }
        /// <summary>
        /// The only double in the class; binary floating point cannot hold values such as 0.1
        /// exactly, and mixing it with the decimal properties needs an explicit cast in either
        /// direction.
        /// </summary>
        public double AnForPayWarning { get; set; }
        public decimal AnReverseChargeCoefficient { get; set; }
        public string AcVatnonResOut { get; set; }
        public int AnDefaultDeliveryDeadline { get; set; }
        public string AcFiscalDeviceFix { get; set; }
        public string AcRegNoDuplicateNotAllowed { get; set; }
        public string AcExternalIdcontrol { get; set; }
        public string AcGenerSubjNoConstGdpr { get; set; }
        public string AcLogGdpr { get; set; }
        public string AcTruncNotesGdpr { get; set; }
        public int AnReportPreviewKind { get; set; }
        public string AcUsePvvalues { get; set; }
        public string AcFiscalNoDuplicate { get; set; }
        public string AcFiscItemData { get; set; }
        public string AcFiscItemDataDelimiter { get; set; }
        public string AcValidateXmlwithXsd { get; set; }

        /// <summary>
        /// Six virtual references to THeSetSubj, each named after a string property with the same
        /// stem, for example AcOurCompanyNavigation after AcOurCompany. No ForeignKey attribute
        /// links them, so the pairing rests on the model configuration. They stay null until EF
        /// Core loads them through Include, explicit loading or lazy-loading proxies, which rely on
        /// the virtual modifier to override the getters.
        /// </summary>
        public virtual THeSetSubj AcBankDutySufixNavigation { get; set; }
        public virtual THeSetSubj AcBankPdvsufixNavigation { get; set; }
        public virtual THeSetSubj AcBankPriceSufixNavigation { get; set; }
        public virtual THeSetSubj AcBankPrimarySufixNavigation { get; set; }
        public virtual THeSetSubj AcOurCompanyNavigation { get; set; }
        public virtual THeSetSubj AcStockForMadeItemsNavigation { get; set; }
    }

    /// <summary>
    /// Carries no Table attribute, so its table name comes from EF Core's conventions or model
    /// configuration rather than from this class.
    /// </summary>
    public class TPaSysParamPrimCurr
    {
        /// <summary>
        /// Non-nullable DateTime, so a new instance holds DateTime.MinValue until assigned, and a
        /// NULL column cannot be read into it.
        /// </summary>
        public DateTime AdDate { get; set; }
        public string AcPrimCurrency { get; set; }
        public string AcCalcCurr { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// AnQid is a non-nullable int here, as in TPaUserSetting and TPaUserTemplate, so it reads
        /// 0 on an instance created in code.
        /// </summary>
        public int AnQid { get; set; }
    }
    /// <summary>
    /// Build number, revision and label each come in current, old and last-success forms, plus
    /// AnNewBuildNo; among these only AnBuildNo and AnOldBuildNo are non-nullable.
    /// </summary>
    public class TPaSysParamSys
    {
        public string AcVersion { get; set; }
        public string AcRegUser { get; set; }
        public string AcSerialNo { get; set; }
        public string AcMenuItem { get; set; }
        public int AnBuildNo { get; set; }
        public string AcAtmenuItem { get; set; }
        public string AcHfmenuItem { get; set; }
        public string AcHrmenuItem { get; set; }
        public string AcLamemuItem { get; set; }
        public string AcZemenuItem { get; set; }
        public int AnOldBuildNo { get; set; }
        public DateTime? AdRefreshEnd { get; set; }
        public string AcLocalization { get; set; }
        public string AcGroup { get; set; }
        public string AcTempCodeDate { get; set; }
        public string AcUpGrdCodeDate { get; set; }
        public string AcLicDataBase { get; set; }
        public string AcOrasort { get; set; }
        public string AcHashMenu { get; set; }
        public string AcIsHostDb { get; set; }
        public int? AnLastSuccessBuildNo { get; set; }
        /// <summary>
        /// Lifted comparisons on these nullable ints are false when either side is null, so
        /// AnRevision &gt; AnOldRevision is false if AnOldRevision is null, even when AnRevision is
        /// 5.
        /// </summary>
        public int? AnRevision { get; set; }
        public int? AnOldRevision { get; set; }
        public int? AnLastSuccessRevision { get; set; }
        /// <summary>
        /// short? restricts the label values to -32768 through 32767, or null.
        /// </summary>
        public short? AnBuildLabel { get; set; }
        public short? AnOldBuildLabel { get; set; }
        public short? AnLastSuccessBuildLabel { get; set; }
        public int? AnNewBuildNo { get; set; }
        /// <summary>
        /// Non-nullable, unlike AdRefreshEnd, so it holds DateTime.MinValue on an instance created
        /// without assignment.
        /// </summary>
        public DateTime AdUndoMandatoryCreated { get; set; }
        /// <summary>
        /// byte? caps the token length at 255, while AnMfavalidHours below is decimal?, so
        /// fractional hours such as 0.5 can be stored.
        /// </summary>
        public byte? AnMfatokenLen { get; set; }
        public decimal? AnMfavalidHours { get; set; }
    }
    /// <summary>
    /// Carries both AnUserId as an int and AcUserId as a string; they are separate values and
    /// nothing in this class derives one from the other. AcActive is a string, not a bool.
    /// </summary>
    public class TPaUser
    {
        public int AnUserId { get; set; }
        public string AcUserId { get; set; }
        public string AcSubject { get; set; }
        public string AcTitle { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcAgencySignedBy { get; set; }
        public string AcDept { get; set; }
        public string AcCerTime { get; set; }
        public string AcCerPub { get; set; }
        public string AcLangId { get; set; }
        public string AcActive { get; set; }
        public string AcProfile { get; set; }
        public string AcWeb { get; set; }
    }
    /// <summary>
    /// Uses unprefixed names and bool for Active where TPaUser has the string AcActive, so moving
    /// values between them needs an explicit conversion. UserIdIn, Name, Surname, Note, TaxNo, PIN
    /// and Foreigner have no TPaUser counterpart, and LicDataBase matches AcLicDataBase in
    /// TPaSysParamSys by name only.
    /// </summary>
    public class TPaUserInsert
    {
        public string UserId { get; set; }
        public string SubjectId { get; set; }
        public string LangId { get; set; }
        public bool Active { get; set; }
        public string LicDataBase { get; set; }
        public string Profile { get; set; }
        public int? UserIdIn { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Note { get; set; }
        public string TaxNo { get; set; }
        public string PIN { get; set; }
        /// <summary>
        /// Nullable bool with three states; null is distinct from false, and an if on it does not
        /// compile without GetValueOrDefault() or a comparison such as == true.
        /// </summary>
        public bool? Foreigner { get; set; }
    }

    /// <summary>
    /// Properties use lower-case prefixes instead of the An/Ac form used by most classes here;
    /// because default column names come from property names, changing the casing changes the
    /// default column name.
    /// </summary>
    public class TPaUserPrsnSetting
    {
        public int anUserID { get; set; }
        public string acHRPrsnOnlyLeader { get; set; }
        public string acHRTrvlOnlyLeader { get; set; }
        public string acHRCaleOnlyLeader { get; set; }
    }
    public class TPaUserSetting
    {
        public string AcUserId { get; set; }
        public string AcType { get; set; }
        public string AcKey { get; set; }
        public string AcKey1 { get; set; }
        /// <summary>
        /// Binary content beside the string AxData; a full read of the row loads both.
        /// </summary>
        public byte[] AcImageData { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public string AxData { get; set; }
    }
    public class TPaUserTemplate
    {
        public string AcFormName { get; set; }
        public string AcName { get; set; }
        /// <summary>
        /// AnUserId here is an int, like TPaUser.AnUserId, whereas TPaUserSetting refers to its
        /// user only through the string AcUserId.
        /// </summary>
        public int AnUserId { get; set; }
        public string AcActive { get; set; }
        public string AcDescr { get; set; }
        public string AcKeyShortCut { get; set; }
        public string AcPublicUse { get; set; }
        public string AcDocType { get; set; }
        public string AcDlDefault { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcDashBoard { get; set; }
        public string AcGraph { get; set; }
        public string AcValue { get; set; }
        public int AnQid { get; set; }
    }

    /// <summary>
    /// Lower-case property names, as in TPaUserPrsnSetting; anId is the only non-nullable
    /// value-type property and starts at 0, while anCBId and adUploadDate can be null.
    /// </summary>
    public class TPaWorkflowDefinition
    {
        public int anId { get; set; }
        public string acWorkflow { get; set; }
        public string acName { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int? anUserChg { get; set; }
        public string acNote { get; set; }
        public string acIdentify { get; set; }
        public string acIcon { get; set; }
        public int? anCBId { get; set; }
        public DateTime? adUploadDate { get; set; }
    }
}
