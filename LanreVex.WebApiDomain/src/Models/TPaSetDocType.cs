/*
 * Holds the settings of a document type as one flat object that Entity Framework Core can map:
 * several hundred scalar settings plus reference and collection navigations. The reference
 * navigations point at VHeSetSubj, THeFiscalWorkPlace, TMnSetClassification and
 * FPaSetDoctypeSecurity objects. Fifteen more point at other TPaSetDocType instances, and for each
 * of those a collection with the same name prefixed by Inverse is declared. The class has no
 * methods; it only carries data. Its constructor does nothing but create empty collections, so
 * callers can add to them at once.
 */
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// The class does not override Equals or GetHashCode, so two instances count as equal only when
    /// they are the same object. That rule also decides how the HashSet collections below treat
    /// duplicates.
    /// </summary>
    public class TPaSetDocType
    {
        /// <summary>
        /// This is the only constructor and it takes no parameters, so it runs both for objects
        /// created with new and when Entity Framework Core materializes a row. Each collection
        /// navigation gets a live empty set, so Add works without a null check, and loading related
        /// rows can fill that same set.
        /// </summary>
        public TPaSetDocType()
        {
            // HashSet compares by reference here. Adding the same instance twice leaves Count at
            // 1, while two distinct instances with identical property values are both kept. A new
            // object starts with Count 0 in every set created here.
            InverseAcDefDocTypeLtNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeCashRegNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeCashRegPayNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeCashRegPreePayNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeDmsNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeRateNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeRefNavigation = new HashSet<TPaSetDocType>();
            InverseAcDocTypeWasteNavigation = new HashSet<TPaSetDocType>();
            InverseAcPayOrdDocTypeFgnNavigation = new HashSet<TPaSetDocType>();
            InverseAcPayOrdDocTypeNavigation = new HashSet<TPaSetDocType>();
            InverseAcProdBuyOrd2WodocTypeNavigation = new HashSet<TPaSetDocType>();
            InverseAcProdDisAssDocTypeInNavigation = new HashSet<TPaSetDocType>();
            InverseAcProdDisAssDocTypeOutNavigation = new HashSet<TPaSetDocType>();
            InverseAcRemDtforIntrRateNavigation = new HashSet<TPaSetDocType>();
            InverseAcSetOffDocTypeNavigation = new HashSet<TPaSetDocType>();
            // These three sets hold other entity types rather than this class, but follow the same
            // rule: empty on construction, and null only if a caller later assigns null.
            THeMoveNavigation = new HashSet<THeMove>();
            TPaSetDocTypeWorkingPlaceNavigation = new HashSet<TPaSetDocTypeWorkingPlace>();
            TheFiskSettingsRs = new HashSet<THeFiskSettingsRs>();

            InverseAcDocTypeDmsNavigation = new HashSet<TPaSetDocType>();
        }

        /// <summary>
        /// Non-nullable strings in this class start as "", so a new instance never exposes null
        /// through them. The initializer runs before the constructor body. On a materialized row,
        /// Entity Framework Core then assigns the column value over it.
        /// </summary>
        public string AcDocType { get; set; } = "";
        public string AcSetOf { get; set; } = "";
        public string AcType { get; set; } = "";
        public string AcIsInternalMovmnt { get; set; } = "";
        public string AcIsDoc { get; set; } = "";
        /// <summary>
        /// AcName, AcShortDocName, AcName2, AcName3 and AcNameEt are separate properties. Nothing
        /// in this class derives one from another or keeps them alike.
        /// </summary>
        public string AcName { get; set; } = "";
        public string AcShortDocName { get; set; } = "";
        public string AcSetOfSub { get; set; } = "";
        /// <summary>
        /// AcAcct, AcAcctDb and AcAcctCr are unrelated setters as far as this class goes; no check
        /// ties the debit and credit strings together.
        /// </summary>
        public string AcAcct { get; set; } = "";
        public string AcAcctDb { get; set; } = "";
        public string AcAcctCr { get; set; } = "";
        /// <summary>
        /// The attribute names the scalar property AcIssuer, declared near the bottom of the class,
        /// as the key for this navigation. The name is matched as a string, so renaming AcIssuer
        /// without editing this attribute breaks the mapping. This class does not copy a key from
        /// the navigation into AcIssuer, or the reverse.
        /// </summary>
        [ForeignKey("AcIssuer")]
        public VHeSetSubj? AcIssuerNavigation { get; set; }
        /// <summary>
        /// Works like the attribute above, but names AcReceiver, which is also declared near the
        /// bottom and also defaults to "".
        /// </summary>
        [ForeignKey("AcReceiver")]
        public VHeSetSubj? AcReceiverNavigation { get; set; }
        /// <summary>
        /// AcIssuerName and AcReceiverName are stored apart from the two navigations above. This
        /// class never fills them from the linked VHeSetSubj objects, so any agreement between the
        /// two must be kept by whoever writes them.
        /// </summary>
        public string AcIssuerName { get; set; } = "";
        public string AcReceiverName { get; set; } = "";
        public string AcName3 { get; set; } = "";
        public string AcLinkDocName1 { get; set; } = "";
        /// <summary>
        /// A byte? holds 0 to 255 or null. Assigning a larger int needs an explicit cast, and in an
        /// unchecked context the value wraps: (byte)300 gives 44.
        /// </summary>
        public byte? AnFillConsWo2move { get; set; }
        public string AcLinkDocName2 { get; set; } = "";
        public byte? AnProdCalcQtyType { get; set; }
        public byte? AnProdWofinishAuto { get; set; }
        /// <summary>
        /// DateTime? properties start as null, and this class applies no time zone conversion; the
        /// Kind of an assigned value is left as it is.
        /// </summary>
        public DateTime? AdSaddateSimpleProc { get; set; }
        public int? AnPayOrdStrucType { get; set; }
        /// <summary>
        /// AdTimeIns with AnUserIns and AdTimeChg with AnUserChg are plain setters. Nothing in this
        /// class stamps them, so they stay null unless assigned or loaded.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdDateFrom { get; set; }
        /// <summary>
        /// The decimal? properties keep base-10 digits exactly, so 0.1 plus 0.2 gives exactly 0.3.
        /// Null stays distinct from 0 for each of them.
        /// </summary>
        public decimal? AnMinRateValue { get; set; }
        public int? AnMinDaysOver { get; set; }
        public decimal? AnNominalRate { get; set; }
        public int? AnDaysForPayment { get; set; }
        public DateTime? AdDateAcc { get; set; }
        public byte? AnProdPlanSchdCheck { get; set; }
        public int? AnLinkDocFillType { get; set; }
        public int? AnSubjBank { get; set; }
        public decimal? AnMinRateValueSubj { get; set; }
        public int? AnFgnDocFillType { get; set; }
        public int? AnFillKind { get; set; }
        /// <summary>
        /// This string is nullable, unlike most strings declared above, so its default is null
        /// rather than "". It shares its stem with AcDefDocTypeLtNavigation, but no attribute in
        /// this class links the two.
        /// </summary>
        public string? AcDefDocTypeLt { get; set; }
        /// <summary>
        /// Non-nullable ints start at 0 on a new instance, so 0 cannot be told apart from "never
        /// assigned" here. The three signer properties are independent of one another.
        /// </summary>
        public int AnSigner1 { get; set; }
        public int AnSigner2 { get; set; }
        public int AnSigner3 { get; set; }
        public string? AcProfile { get; set; }
        public int? AnBulkRecv { get; set; }
        public string? AcWotype { get; set; }
        public string? AcWoissueEna { get; set; }
        public string? AcDocTypeLt { get; set; }
        public string? AcAllowLoyaltyActivity { get; set; }
        public string? AcUserAresKey { get; set; }
        public string? AcMandSetOff { get; set; }
        public decimal? AnMinAmountOnSubj { get; set; }
        public decimal? AnMinAmountOnDoc { get; set; }
        public string? AcReportTemplate { get; set; }
        public string? AcDebtCollectSetOf { get; set; }
        public string? AcLookupIdent { get; set; }
        public string? AcPayOrdStatus { get; set; }
        public string? AcMenuGroup { get; set; }
        /// <summary>
        /// AnMaximumAmount and AnMaximumQuantity are decimal?, so null and 0 are different states.
        /// This class applies no range or sign check to either.
        /// </summary>
        public decimal? AnMaximumAmount { get; set; }
        public decimal? AnMaximumQuantity { get; set; }
        public int? AnHoursForChgSubject { get; set; }
        public decimal? AnMinimumAmountVat { get; set; }
        public decimal? AnMinimumMargin { get; set; }
        public string? AcLoyaltyProgram { get; set; }
        public string? AcLoyaltyCard { get; set; }
        public short? AnCashFlowType { get; set; }
        public decimal? AnMandSetOffMinSum { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance carries 0 here until it is assigned or loaded.
        /// </summary>
        public int AnQid { get; set; }
        public short? AnTransType { get; set; }
        /// <summary>
        /// These are five separate nullable ints, not a collection. Code that visits all of them
        /// has to name AnCfcolor1 through AnCfcolor5 one by one.
        /// </summary>
        public int? AnCfcolor1 { get; set; }
        public int? AnCfcolor2 { get; set; }
        public int? AnCfcolor3 { get; set; }
        public int? AnCfcolor4 { get; set; }
        public int? AnCfcolor5 { get; set; }
        /// <summary>
        /// This int? is held independently of AcFiscalDevice further down, which is a string; this
        /// class keeps no link between the two.
        /// </summary>
        public int? AnFiscalDevice { get; set; }
        /// <summary>
        /// This nullable string is the key named by the ForeignKey attribute on
        /// AcWorkPlaceNavigation. Because it may be null, an instance can have no work place, and
        /// then the navigation stays null.
        /// </summary>
        public string? AcWorkPlace { get; set; }
        /// <summary>
        /// The attribute refers to AcWorkPlace by its string name, here the property directly
        /// above, so a rename must change both together.
        /// </summary>
        [ForeignKey("AcWorkPlace")]
        public THeFiscalWorkPlace? AcWorkPlaceNavigation { get; set; }
        public string? AcNameEt { get; set; }
        public int? AnPayDeadLine { get; set; }
        public int? AnEventTypeId { get; set; }
        public short? AnNoLiabShow { get; set; }
        public short? AnNoClaimShow { get; set; }
        public short? AnLiabOrder { get; set; }
        public short? AnClaimOrder { get; set; }
        /// <summary>
        /// These non-nullable shorts start at 0; a short holds -32768 to 32767.
        /// </summary>
        public short AnUseCostAcctType { get; set; }
        public short AnColorWhat { get; set; }
        public short AnInclRemAbove { get; set; }
        public short AnBulkPostDate { get; set; }
        public string? AcDeliveryUnderArt163a { get; set; }
        /// <summary>
        /// The non-nullable decimals, AnReminderCost and the AnRound values among them, start at
        /// 0m. This class accepts any value, negative ones included.
        /// </summary>
        public decimal AnReminderCost { get; set; }
        public decimal AnRoundPos { get; set; }
        public decimal AnRoundPositem { get; set; }
        public string? AcDefaultReport { get; set; }
        public int AnRemSubjStatus { get; set; }
        public string? AcIdentContractLl { get; set; }
        public string? AcDocTypeStr { get; set; }
        public string? AcDocTypeWeak { get; set; }
        public int? AnOurBankAcctNoLl { get; set; }
        public decimal AnRoundPrice { get; set; }
        public decimal AnRoundT { get; set; }
        public decimal AnRoundTfc { get; set; }
        public decimal AnRoundValue { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public string? AcDocTypeStrFifo { get; set; }
        public string? AcDocTypeWeakFifo { get; set; }
        public string? AcFiscalDevice { get; set; }
        /// <summary>
        /// AnServiceDocAsNormalDoc and AbNonDueReminders are plain bool and default to false.
        /// AbUseWorkPlace is bool? and so has a third state, null, which a test such as == true
        /// treats the same as false.
        /// </summary>
        public bool AnServiceDocAsNormalDoc { get; set; }
        public bool? AbUseWorkPlace { get; set; }
        public bool AbNonDueReminders { get; set; }
        /// <summary>
        /// Typed bool?, like AcPrintWarehouseName further down, so callers should compare with ==
        /// true or use GetValueOrDefault rather than reading the value directly.
        /// </summary>
        public bool? AcPrintWarehouseAddress { get; set; }
        public int? AnTouchIdmain { get; set; }
        public int? AnTouchIdfb { get; set; }
        public int? AnTouchIdside { get; set; }
        /// <summary>
        /// Eleven numbered strings held as separate properties, all starting as null. There is no
        /// indexer, so choosing one by number needs a switch or reflection over AcLoanLeasingName1
        /// to AcLoanLeasingName11.
        /// </summary>
        public string? AcLoanLeasingName1 { get; set; }
        public string? AcLoanLeasingName2 { get; set; }
        public string? AcLoanLeasingName3 { get; set; }
        public string? AcLoanLeasingName4 { get; set; }
        public string? AcLoanLeasingName5 { get; set; }
        public string? AcLoanLeasingName6 { get; set; }
        public string? AcLoanLeasingName7 { get; set; }
        public string? AcLoanLeasingName8 { get; set; }
        public string? AcLoanLeasingName9 { get; set; }
        public string? AcLoanLeasingName10 { get; set; }
        public string? AcLoanLeasingName11 { get; set; }
        /// <summary>
        /// A non-nullable decimal starting at 0m. It is stored independently of AcAcctInsuranceDb
        /// and AcAcctInsuranceCr near the end of the class.
        /// </summary>
        public decimal AnAmountInsurance { get; set; }
        public string? AcOrderRoomName { get; set; }
        public string? AcRooms { get; set; }
        /// <summary>
        /// Entity Framework Core's naming convention pairs this key with the AnClassification
        /// navigation below, because its name is the navigation name followed by Id. Being int?,
        /// the link is optional: null leaves AnClassification null.
        /// </summary>
        public int? AnClassificationId { get; set; }
        public int? AnTouchIdposFast { get; set; }
        /// <summary>
        /// A nullable string sharing its stem with AcDocTypeDmsNavigation. As with the other self
        /// links, no attribute here marks it as that navigation's key.
        /// </summary>
        public string? AcDocTypeDms { get; set; }
        public bool? AcPrintWarehouseName { get; set; }
        /// <summary>
        /// The key AnClassificationId is found by naming convention only, so renaming either this
        /// navigation or that property without the other breaks the pairing.
        /// </summary>
        public TMnSetClassification? AnClassification { get; set; }
        /// <summary>
        /// Fifteen reference navigations to other TPaSetDocType objects, each matched by name with
        /// an Inverse collection further down. The constructor sets none of them, so each starts
        /// null until assigned or loaded.
        /// </summary>
        public TPaSetDocType? AcDefDocTypeLtNavigation { get; set; }
        public TPaSetDocType? AcDocTypeCashRegNavigation { get; set; }
        public TPaSetDocType? AcDocTypeCashRegPayNavigation { get; set; }
        public TPaSetDocType? AcDocTypeCashRegPreePayNavigation { get; set; }
        public TPaSetDocType? AcDocTypeDmsNavigation { get; set; }
        public TPaSetDocType? AcDocTypeRateNavigation { get; set; }
        public TPaSetDocType? AcDocTypeRefNavigation { get; set; }
        public TPaSetDocType? AcDocTypeWasteNavigation { get; set; }
        public TPaSetDocType? AcPayOrdDocTypeFgnNavigation { get; set; }
        public TPaSetDocType? AcPayOrdDocTypeNavigation { get; set; }
        public TPaSetDocType? AcProdBuyOrd2WodocTypeNavigation { get; set; }
        public TPaSetDocType? AcProdDisAssDocTypeInNavigation { get; set; }
        public TPaSetDocType? AcProdDisAssDocTypeOutNavigation { get; set; }
        public TPaSetDocType? AcRemDtforIntrRateNavigation { get; set; }
        public TPaSetDocType? AcSetOffDocTypeNavigation { get; set; }
        /// <summary>
        /// Declared non-nullable but not set by the constructor, so it is null on a new instance
        /// until assigned or loaded.
        /// </summary>
        public FPaSetDoctypeSecurity FPaSetDoctypeSecurity { get; set; }
        /// <summary>
        /// These collections form the other end of the fifteen self links above and are created
        /// empty in the constructor. Adding an object here and setting that object's matching
        /// reference navigation describe the same link, but this class does not keep the two sides
        /// in step.
        /// </summary>
        public ICollection<TPaSetDocType> InverseAcDefDocTypeLtNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeCashRegNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeCashRegPayNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeCashRegPreePayNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeDmsNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeRateNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeRefNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcDocTypeWasteNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcPayOrdDocTypeFgnNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcPayOrdDocTypeNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcProdBuyOrd2WodocTypeNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcProdDisAssDocTypeInNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcProdDisAssDocTypeOutNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcRemDtforIntrRateNavigation { get; set; }
        public ICollection<TPaSetDocType> InverseAcSetOffDocTypeNavigation { get; set; }
        /// <summary>
        /// Collection ends of relationships to other entity types. Like the Inverse sets, they
        /// start empty and fill only when a caller adds items or loading populates them.
        /// </summary>
        public ICollection<THeMove> THeMoveNavigation { get; set; }
        public ICollection<TPaSetDocTypeWorkingPlace> TPaSetDocTypeWorkingPlaceNavigation { get; set; }
        public ICollection<THeFiskSettingsRs> TheFiskSettingsRs { get; set; }
        /// <summary>
        /// The key named by the ForeignKey attribute on AcIssuerNavigation. It defaults to ""
        /// rather than null, so a new instance has a non-null value here even when no issuer object
        /// is set.
        /// </summary>
        public string AcIssuer { get; set; } = "";
        public string AcReceiver { get; set; } = "";
        public string AcPrsn3 { get; set; } = "";
        public string AcFillPrice { get; set; } = "";
        public string AcFillPurPrice { get; set; } = "";
        public string AcFillRecvCalc { get; set; } = "";
        public string AcFillProdPrice { get; set; } = "";
        /// <summary>
        /// AcDocTypeCashRegPreePay, AcDocTypeCashRegPay, AcDocTypeRef and the two AcProdDisAss
        /// strings share their stems with self-link navigations above. Unlike AcDefDocTypeLt they
        /// are non-nullable and start as "", and no attribute here declares them as keys.
        /// </summary>
        public string AcDocTypeCashRegPreePay { get; set; } = "";
        public string AcDocTypeCashRegPay { get; set; } = "";
        public string AcDocTypeRef { get; set; } = "";
        public string AcProdDisAssDocTypeIn { get; set; } = "";
        public string AcProdDisAssDocTypeOut { get; set; } = "";
        public string AcTypeOfDoc { get; set; } = "";
        public string AcIsSupplRma { get; set; } = "";
        public string AcIsBuyerRma { get; set; } = "";
        public string AcPayOrdMagSeqNo { get; set; } = "";
        public string AcSadsetOfDocType { get; set; } = "";
        public string AcTrvlDailyAllAcctDb { get; set; } = "";
        public string AcTrvlKmacctDb { get; set; } = "";
        public string AcSpecRecord56A { get; set; } = "";
        public string AcFillSalePrice { get; set; } = "";
        public string AcIsIssueAllowdOpenBills { get; set; } = "";
        /// <summary>
        /// Seven AcPhase strings with letter suffixes, with AcPhaseM declared separately much
        /// further down. Each is its own property, and none is derived from another.
        /// </summary>
        public string AcPhaseA { get; set; } = "";
        public string AcPhaseC { get; set; } = "";
        public string AcPhaseD { get; set; } = "";
        public string AcPhaseF { get; set; } = "";
        public string AcPhaseG { get; set; } = "";
        public string AcPhaseH { get; set; } = "";
        public string AcPhaseK { get; set; } = "";
        public string AcPhaseR { get; set; } = "";
        public string AcIsValueBasedPost { get; set; } = "";
        public string AcTrvlCostsAcctDb { get; set; } = "";
        public string AcSlryCapContrPayWrk { get; set; } = "";
        public string AcEvidence { get; set; } = "";
        public string AcName2 { get; set; } = "";
        public string AcSlryCapBnkPayPurpose { get; set; } = "";
        public string AcSlryCapLoanPayPurpose1 { get; set; } = "";
        public string AcSlryCapLoanPayPurpose2 { get; set; } = "";
        public string AcSlryIdbcpurpose { get; set; } = "";
        public string AcSlryCapContrPayComp { get; set; } = "";
        public string AcDocTypeAssmbly { get; set; } = "";
        /// <summary>
        /// This string shares its stem with AcPayOrdDocTypeNavigation, as AcPayOrdDocTypeFgn below
        /// does with its own navigation. Changing the string does not update the navigation on an
        /// object already in memory.
        /// </summary>
        public string AcPayOrdDocType { get; set; } = "";
        public string AcAccounts { get; set; } = "";
        public string AcPayOrdPriorty { get; set; } = "";
        public string AcPayOrdBankBranch { get; set; } = "";
        public string AcPayOrdPlaceDate { get; set; } = "";
        /// <summary>
        /// The numbered AcPayOrd groups are separate properties. Ref variants exist only for some
        /// of them, for example AcPayOrdBankAcctDebitor3Ref but no matching property for Debitor1
        /// or Debitor2.
        /// </summary>
        public string AcPayOrdDebitor1 { get; set; } = "";
        public string AcPayOrdDebitor2 { get; set; } = "";
        public string AcPayOrdDebitor3 { get; set; } = "";
        public string AcPayOrdFillDate { get; set; } = "";
        public string AcPayOrdBankAcctDebitor1 { get; set; } = "";
        public string AcPayOrdBankAcctDebitor2 { get; set; } = "";
        public string AcPayOrdBankAcctDebitor3 { get; set; } = "";
        public string AcPayOrdBankAcctDebitor3Ref { get; set; } = "";
        public string AcPayOrdPurpose2 { get; set; } = "";
        public string AcPayOrdPurpose3 { get; set; } = "";
        public string AcPayOrdPurpose2Ref { get; set; } = "";
        public string AcPayOrdBankAcctCreditor2 { get; set; } = "";
        public string AcPayOrdBankAcctCreditor3 { get; set; } = "";
        public string AcBankAcctCreditor3Ref { get; set; } = "";
        public string AcPayOrdCode1 { get; set; } = "";
        public string AcPayOrdCode2 { get; set; } = "";
        public string AcPayOrdCode3 { get; set; } = "";
        public string AcPayOrderImp { get; set; } = "";
        /// <summary>
        /// Another non-nullable string whose stem matches a self link, here
        /// AcDocTypeWasteNavigation; it starts as "".
        /// </summary>
        public string AcDocTypeWaste { get; set; } = "";
        public string AcDept { get; set; } = "";
        public string AcPostTransDeptCostDrv { get; set; } = "";
        public string AcPostTransSalePrice { get; set; } = "";
        public string AcCostDrv { get; set; } = "";
        public string AcDeptOut { get; set; } = "";
        /// <summary>
        /// This class does not compare the AcIsOblig strings with any other property, such as
        /// AcDept or AcReceiver.
        /// </summary>
        public string AcIsObligDoc1 { get; set; } = "";
        public string AcIsObligDoc2 { get; set; } = "";
        public string AcIsObligDept { get; set; } = "";
        public string AcIsObligReceiver { get; set; } = "";
        public string AcIsObligIssuer { get; set; } = "";
        public string AcIsObligDeptOut { get; set; } = "";
        public string AcConsignee { get; set; } = "";
        public string AcFillWoconsRecv { get; set; } = "";
        public string AcProdSnwasteGen { get; set; } = "";
        public string AcProdWorcvChk { get; set; } = "";
        public string AcProdWorcvChkMate { get; set; } = "";
        public string AcProdWorcvChkOper { get; set; } = "";
        public string AcProdWodefNote2Wo { get; set; } = "";
        public string AcMoveFa { get; set; } = "";
        public string AcSideOfBooking { get; set; } = "";
        public string AcMinStockWarning { get; set; } = "";
        public string AcShowOnlyActiveId { get; set; } = "";
        public string AcIsClerkChangble { get; set; } = "";
        public string AcPayOrdDocTypeFgn { get; set; } = "";
        public string AcPayMethod { get; set; } = "";
        public string AcAutoInvoSerialNo { get; set; } = "";
        public string AcSadnoSimpleProc { get; set; } = "";
        public string AcProdOperPostType { get; set; } = "";
        public string AcLinkDocFillType { get; set; } = "";
        public string AcIsAutoConfrm { get; set; } = "";
        /// <summary>
        /// Matches AcDocTypeCashRegNavigation by stem. Like AcDocTypeCashRegPay and
        /// AcDocTypeCashRegPreePay above, it is a separate non-nullable string.
        /// </summary>
        public string AcDocTypeCashReg { get; set; } = "";
        public string AcSetFocusOnNew { get; set; } = "";
        public string AcIsCooperation { get; set; } = "";
        public string AcIsObligCostDrv { get; set; } = "";
        public string AcProdBuyOrd2Wotype { get; set; } = "";
        /// <summary>
        /// Together with AcSetOffDocType and AcDocTypeRate below, this is one more string whose
        /// stem matches a self-link navigation; each defaults to "".
        /// </summary>
        public string AcProdBuyOrd2WodocType { get; set; } = "";
        public string AcAccountBuyer { get; set; } = "";
        public string AcSetOffAccountBuyer { get; set; } = "";
        public string AcAccountSupplier { get; set; } = "";
        public string AcSetOffAccountSupplier { get; set; } = "";
        public string AcSetOffDocType { get; set; } = "";
        public string AcRateReal { get; set; } = "";
        public string AcRateReval { get; set; } = "";
        public string AcPayRemindCost { get; set; } = "";
        public string AcDocTypeRate { get; set; } = "";
        public string Ac1Doc1Item { get; set; } = "";
        public string AcIntrRateType { get; set; } = "";
        public string AcCalcTypeRate { get; set; } = "";
        public string AcDocStatus { get; set; } = "";
        public string AcPayerType { get; set; } = "";
        public string AcSlryIndividWrk { get; set; } = "";
        /// <summary>
        /// Five AcEnterSn strings that differ only in their last letter; each is set separately.
        /// </summary>
        public string AcEnterSns { get; set; } = "";
        public string AcEnterSnk { get; set; } = "";
        public string AcEnterSnp { get; set; } = "";
        public string AcEnterSne { get; set; } = "";
        public string AcEnterSno { get; set; } = "";
        public string AcIdent { get; set; } = "";
        public string AcIsExpAcct { get; set; } = "";
        public string AcProdWotype { get; set; } = "";
        public string AcAllowDocNameChange { get; set; } = "";
        public string AcWarehouse { get; set; } = "";
        public string AcVatpayReal { get; set; } = "";
        public string AcCompensation { get; set; } = "";
        public string AcCaution { get; set; } = "";
        public string AcRest { get; set; } = "";
        public string AcClaim { get; set; } = "";
        public string AcLiability { get; set; } = "";
        public string AcDutyProcDeliver { get; set; } = "";
        public string AcDutyProcRequired { get; set; } = "";
        public string AcSadorgUnit1 { get; set; } = "";
        public string AcSadorgUnit2 { get; set; } = "";
        public string AcCashRegRetAcctCr { get; set; } = "";
        public string AcAcctCrofCurr { get; set; } = "";
        public string AcRsmId2 { get; set; } = "";
        public string AcGenerateRefNo { get; set; } = "";
        public string AcTypeDocType { get; set; } = "";
        public string AcChkIdentDpl { get; set; } = "";
        public string AcChkPosPriceQty { get; set; } = "";
        public string AcWorkerTrvl { get; set; } = "";
        public string AcPhaseM { get; set; } = "";
        public string AcAgreedCompBasis { get; set; } = "";
        public string AcControlPrevCalc { get; set; } = "";
        public string AcIsDefRoute { get; set; } = "";
        public string AcDefNote { get; set; } = "";
        public string AcNote { get; set; } = "";
        public string AcIncomeType { get; set; } = "";
        public string AcIncomeTypeRek { get; set; } = "";
        public string AcIsWareHouseDisabled { get; set; } = "";
        public string AcIsObligPrsn3 { get; set; } = "";
        public string AcIsObligIssuer3 { get; set; } = "";
        public string AcIsObligReceiver3 { get; set; } = "";
        public string AcCustomHouse { get; set; } = "";
        public string AcCheckLinkDoc { get; set; } = "";
        public string AcIsWareHouseHeadDisabled { get; set; } = "";
        public string AcOwnUsageVat { get; set; } = "";
        public string AcMandatDelivDl { get; set; } = "";
        public string AcPayOrdCreditor2AsSubj { get; set; } = "";
        public string AcScenarioEqSetAccount { get; set; } = "";
        public string AcGlclose4and7 { get; set; } = "";
        public string AcSerialDocNoBg { get; set; } = "";
        public string AcFillPurPriceOnly { get; set; } = "";
        public string AcPayTypeHr { get; set; } = "";
        public string AcSlryCapInTaxPay { get; set; } = "";
        public string AcTrvlDailyAbroadAcctDb { get; set; } = "";
        public string AcType1002 { get; set; } = "";
        public string AcGrossAdvance { get; set; } = "";
        public string AcSlryBnkPayAcctDate { get; set; } = "";
        public string AcSlryLoanPayAcctDate { get; set; } = "";
        public string AcSlryContrPayWrkAcctDate { get; set; } = "";
        public string AcSlryContrPayCompAcctDate { get; set; } = "";
        public string AcSlryInTaxPayAcctDate { get; set; } = "";
        public string AcLlcalcKind { get; set; } = "";
        public string AcLlkind { get; set; } = "";
        public string AcSlryContrNumWacct { get; set; } = "";
        public string AcRebateExtra { get; set; } = "";
        public string AcGlautoBalance { get; set; } = "";
        public string AcProdPlanBuyOrdChg { get; set; } = "";
        public string AcPayOrdFgnExport { get; set; } = "";
        public string AcPayOrdPayOnlyApproved { get; set; } = "";
        /// <summary>
        /// Each AcRmashow string is its own setting. AcRmashowInSupplier is declared much further
        /// down rather than beside these.
        /// </summary>
        public string AcRmashowOrder { get; set; } = "";
        public string AcRmashowOutSupplier { get; set; } = "";
        public string AcRmashowTransfer { get; set; } = "";
        public string AcRmashowWorkSpec { get; set; } = "";
        public string AcRmashowOutRma { get; set; } = "";
        public string AcRmashowBill { get; set; } = "";
        public string AcRmashowCashReg { get; set; } = "";
        public string AcRmashowChrono { get; set; } = "";
        public string AcWocreateNoPrst { get; set; } = "";
        public string AcInstPayLinkDoc { get; set; } = "";
        public string AcSlryCapSurTaxPay { get; set; } = "";
        public string AcActivityType { get; set; } = "";
        public string AcTrvlDateRate { get; set; } = "";
        public string AcTrvlBank { get; set; } = "";
        public string AcTrvlBankPrefix { get; set; } = "";
        public string AcReference { get; set; } = "";
        public string AcUpnRfcode { get; set; } = "";
        public string AcAcctDuty { get; set; } = "";
        public string AcNegPayOrd { get; set; } = "";
        public string AcTouchScreen { get; set; } = "";
        public string AcContributionPayer { get; set; } = "";
        public string AcCommission { get; set; } = "";
        public string AcCommissionFgn { get; set; } = "";
        public string AcCoverFgnCurr { get; set; } = "";
        public string AcAcctRebateExtra { get; set; } = "";
        public string AcPayOrdCurr { get; set; } = "";
        public string AcAmoMonthly { get; set; } = "";
        public string AcAmoOnActivatDay { get; set; } = "";
        public string AcMandSetOffExport { get; set; } = "";
        public string AcMandSetOffImport { get; set; } = "";
        public string AcPeriodOnPayRoll { get; set; } = "";
        public string AcWayOfSaleDt { get; set; } = "";
        public string AcDefTrType { get; set; } = "";
        public string AcFiscalNote1 { get; set; } = "";
        public string AcFiscalNote2 { get; set; } = "";
        public string AcNoExciseCalc { get; set; } = "";
        public string AcNoAcctFromWareH { get; set; } = "";
        public string AcAcctsClaim { get; set; } = "";
        /// <summary>
        /// Plain strings with no format check in this class; whatever text is assigned is stored
        /// unchanged.
        /// </summary>
        public string AcMailCc { get; set; } = "";
        public string AcMailBcc { get; set; } = "";
        public string AcFauseInActMonth { get; set; } = "";
        public string AcAcctRebateDb { get; set; } = "";
        public string AcAcctRebateCr { get; set; } = "";
        public string AcNonWorkDayCode { get; set; } = "";
        public string AcPayOrdImpSaveAtt { get; set; } = "";
        public string AcPmcdirectCostIndiv { get; set; } = "";
        public string AcEmailAttachment { get; set; } = "";
        public string AcRateLimit { get; set; } = "";
        public string AcPayOrdStatusChg { get; set; } = "";
        public string AcChangeQtyOnLinkDoc { get; set; } = "";
        public string AcDocTypeCompGds { get; set; } = "";
        public string AcCreateCashRbySubject { get; set; } = "";
        public string AcPackagedGoods { get; set; } = "";
        public string AcPostingStocks { get; set; } = "";
        public string AcSerialNumber { get; set; } = "";
        public string AcChangeCurrencyAllowed { get; set; } = "";
        public string AcCustomerRabatAllowed { get; set; } = "";
        public string AcChangeTaxForMpc { get; set; } = "";
        public string AcIncludedPaymet { get; set; } = "";
        public string AcMandSetOffRegNo { get; set; } = "";
        public string AcAllPaymet { get; set; } = "";
        public string AcDepartmenControl { get; set; } = "";
        public string AcUseCostAcct { get; set; } = "";
        public string AcColorPayOrders { get; set; } = "";
        public string AcIssuerPrint { get; set; } = "";
        public string AcIncludeActionDiscount { get; set; } = "";
        public string AcNoAcctFromWhOnPost { get; set; } = "";
        public string AcColumn6 { get; set; } = "";
        public string AcMandSetOffConn { get; set; } = "";
        public string AcNotCalcDuty { get; set; } = "";
        public string AcCashRegTransAcct { get; set; } = "";
        public string AcPayOrdRefPrefix { get; set; } = "";
        public string AcFiscalPrinter { get; set; } = "";
        public string AcDeptRetail { get; set; } = "";
        public string AcEclcontrol { get; set; } = "";
        public string AcMandSetOffOso { get; set; } = "";
        public string AcSkipSubjDoc { get; set; } = "";
        public string AcFiscalAll { get; set; } = "";
        public string AcRmashowInSupplier { get; set; } = "";
        public string AcPosoffLine { get; set; } = "";
        public string AcLicReExport { get; set; } = "";
        public string AcFiscalMoveType { get; set; } = "";
        public string AcPartialReverse { get; set; } = "";
        public string AcPayReverse { get; set; } = "";
        public string AcPrintOpt { get; set; } = "";
        public string AcPayImmediate { get; set; } = "";
        public string AcPayPurpose { get; set; } = "";
        public string AcServiceConsumPost { get; set; } = "";
        public string AcUpncodeReminders { get; set; } = "";
        public string AcFillActiveSubject { get; set; } = "";
        public string AcFillSaldaKonto { get; set; } = "";
        public string AcFillAcctSubjects { get; set; } = "";
        public string AcFillAcctSubjTypes { get; set; } = "";
        public string AcAcctsLiab { get; set; } = "";
        public string AcFillRecvPrice { get; set; } = "";
        public string AcNotRealization { get; set; } = "";
        public string AcPayOrdSameBankNo { get; set; } = "";
        public string AcRemAboveName { get; set; } = "";
        public string AcPostAsOwnConsumption { get; set; } = "";
        public string AcCheckRates { get; set; } = "";
        public string AcRmanoSrchForBuyer { get; set; } = "";
        public string AcRateRealAcct { get; set; } = "";
        public string AcRateRevalAcct { get; set; } = "";
        public string AcPayRemindCostAcct { get; set; } = "";
        public string AcSkipPayMethod { get; set; } = "";
        public string AcBankStmntImpVd { get; set; } = "";
        public string AcIncomeRecCode { get; set; } = "";
        public string AcInternalPdv { get; set; } = "";
        public string AcShowForm { get; set; } = "";
        public string AcFxRateFromDoc { get; set; } = "";
        public string AcReminderPrepayments { get; set; } = "";
        public string AcAddReminderCost { get; set; } = "";
        public string AcCheckPriceChange { get; set; } = "";
        public string AcIdentLl { get; set; } = "";
        public string AcPayOrdSs1 { get; set; } = "";
        public string AcPayOrdSs2 { get; set; } = "";
        public string AcPayOrdSs3 { get; set; } = "";
        public string AcMatConsumCg { get; set; } = "";
        /// <summary>
        /// Shares its stem with AcRemDtforIntrRateNavigation, the last of the fifteen self links.
        /// Like most of those stems, it is a non-nullable string starting as "".
        /// </summary>
        public string AcRemDtforIntrRate { get; set; } = "";
        public string AcRemIdent { get; set; } = "";
        public string AcRemAcctClaim { get; set; } = "";
        public string AcRemAcctIncome { get; set; } = "";
        public string AcRemAcctDelayedIncome { get; set; } = "";
        public string AcRemNoHistory { get; set; } = "";
        public string AcLinkRatesDoc { get; set; } = "";
        public string AcReferenceCred { get; set; } = "";
        public string AcTrvlDailyAboEt { get; set; } = "";
        public string AcTrvlDailyBelEt { get; set; } = "";
        public string AcTrvlKmaboEt { get; set; } = "";
        public string AcTrvlKmbelEt { get; set; } = "";
        public string AcTrvlStrEt { get; set; } = "";
        public string AcShowAllIdents { get; set; } = "";
        public string AcTrvlNotForPay { get; set; } = "";
        public string AcUseSubjLimit { get; set; } = "";
        public string AcHub3 { get; set; } = "";
        public string AcDocTypeEslog { get; set; } = "";
        public string AcNoDuplicates { get; set; } = "";
        public string AcFirstMailOnly { get; set; } = "";
        public string AcNewPos { get; set; } = "";
        public string AcPostOnPrint { get; set; } = "";
        public string AcFxRateFromLinkDoc { get; set; } = "";
        /// <summary>
        /// The Ll account strings in this block are independent setters; this class builds none of
        /// them from AcAcct or any other account property.
        /// </summary>
        public string AcAcctPrinLl { get; set; } = "";
        public string AcAcctIntLl { get; set; } = "";
        public string AcAcctRedLl { get; set; } = "";
        public string AcAcctVatll { get; set; } = "";
        public string AcAcctRatesLl { get; set; } = "";
        public string AcAcctOutLl { get; set; } = "";
        public string AcDocTypeInvoiceLl { get; set; } = "";
        public string AcDocTypePayOrdLl { get; set; } = "";
        public string AcDocTypePayOrdFgnLl { get; set; } = "";
        public string AcFillDb { get; set; } = "";
        public string AcFillCr { get; set; } = "";
        public string AcFillDbaddNo { get; set; } = "";
        public string AcFillCraddNo { get; set; } = "";
        public string AcUnVatdecForPay { get; set; } = "";
        public string AcPayOrdImpNoSaveAtt { get; set; } = "";
        public string AcGlcalcSaldo { get; set; } = "";
        public string AcAddingDocTypeNoShow { get; set; } = "";
        public string AcFillFromOpening { get; set; } = "";
        public string AcReminderWcreditNote { get; set; } = "";
        public string AcFiscalDocs { get; set; } = "";
        public string AcMatConsumSide { get; set; } = "";
        public string AcCgpostGoodsSide { get; set; } = "";
        public string AcMandSetOffField3 { get; set; } = "";
        public string AcCreditNote { get; set; } = "";
        public string AcLinkDocFillInternalNum { get; set; } = "";
        public string AcWriteToDebtCollect { get; set; } = "";
        public string AcTrvlFgnSubs { get; set; } = "";
        public string AcValidationAutoCalc { get; set; } = "";
        public string AcAddYearToLinkDoc { get; set; } = "";
        public string AcAddYearToFgnDoc { get; set; } = "";
        public string AcCreateDocWhenPrinted { get; set; } = "";
        public string AcAutoFiscalise { get; set; } = "";
        public string AcSwitchWhAccts { get; set; } = "";
        public string AcPayMethodRefund { get; set; } = "";
        public string AcFillPcdept { get; set; } = "";
        public string AcShow { get; set; } = "";
        public string AcPostWithoutAcctClaim { get; set; } = "";
        public string AcDontUseSubjAccts { get; set; } = "";
        public string AcDocTypeCashReceipt { get; set; } = "";
        public string AcPosreceiptGroupPayment { get; set; } = "";
        public string AcPosreceiptLink { get; set; } = "";
        public string AcPosreceiptLinkSubject { get; set; } = "";
        public string AcFillNoteFromItem { get; set; } = "";
        public string AcLlbankSufix { get; set; } = "";
        public string AcLlbankPrefix { get; set; } = "";
        public string AcPosx { get; set; } = "";
        public string AcNoExcisePost { get; set; } = "";
        public string AcAllowZeroTotal { get; set; } = "";
        public string AcDocTypeStorno { get; set; } = "";
        public string AcDateDueDateDoc { get; set; } = "";
        public string AcDocTypeShortAboveAllowed { get; set; } = "";
        public string AcTrvlFgnKmacctDb { get; set; } = "";
        /// <summary>
        /// AcRo394sectionI and AcRo394sectionG are two unrelated strings, each starting as "".
        /// </summary>
        public string AcRo394sectionI { get; set; } = "";
        public string AcRo394sectionG { get; set; } = "";
        public string AcDoctypeForClosing { get; set; } = "";
        public string AcDeductStockValue { get; set; } = "";
        public string AcSkwithPost { get; set; } = "";
        public string AcFixPriceDiffIntDoc { get; set; } = "";
        public string AcYearSeparator { get; set; } = "";
        /// <summary>
        /// Four numbered caption strings kept as separate properties, like the other numbered
        /// groups in this class.
        /// </summary>
        public string AcLlsubjCaption1 { get; set; } = "";
        public string AcLlsubjCaption2 { get; set; } = "";
        public string AcLlsubjCaption3 { get; set; } = "";
        public string AcLlsubjCaption4 { get; set; } = "";
        public string AcLoyaltyPrintDefaultsubj { get; set; } = "";
        public string AcIntrCalcType { get; set; } = "";
        public string AcDocTypeAdvOthPerRs { get; set; } = "";
        public string AcOmmitLinkDocs { get; set; } = "";
        public string AcPosxtables { get; set; } = "";
        public string AcIsTableDocType { get; set; } = "";
        public string AcQuickPaymentType { get; set; } = "";
        public string AcShowEmptyDocButton { get; set; } = "";
        public string AcLogInAfterInvIss { get; set; } = "";
        public string AcGroupDataOnReport { get; set; } = "";
        public string AcGroupDataOnTransfer { get; set; } = "";
        public string AcTemporaryAccount { get; set; } = "";
        public string AcUseDeptFromMove { get; set; } = "";
        /// <summary>
        /// AcAcctInsuranceDb and AcAcctInsuranceCr sit apart from AnAmountInsurance, and this class
        /// does not check one against the others.
        /// </summary>
        public string AcAcctInsuranceDb { get; set; } = "";
        public string AcAcctInsuranceCr { get; set; } = "";
        public string AcAcceptCancelledDocOnAdd { get; set; } = "";
        public string AcAcctRedCr { get; set; } = "";
        public string AcSummaryAddDefaultDt { get; set; } = "";
        public string AcFiscTraining { get; set; } = "";
        /// <summary>
        /// The last property. A new non-nullable string added after it would need the same ""
        /// initializer to keep new instances free of null in that property.
        /// </summary>
        public string AcDocTypeView { get; set; } = "";
    }
}
