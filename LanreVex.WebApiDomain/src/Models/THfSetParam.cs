/*
 * Holds one set of settings values as a flat bag of public auto-properties. It has no methods,
 * constructor or validation, so callers may assign any value, including null for every string and
 * nullable member. Members are strings, nullable int, byte and decimal values, nullable DateTime
 * stamps and one nullable bool. Insert and change stamps each pair a user number with a DateTime?.
 * Only AnUserChg, Anid and AnQid are non-nullable value types, so a new instance carries 0 in each
 * of them until it is set.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THfSetParam
    {
        public string AcRsrsShowRules { get; set; }
        public string AcRsrsShowCalendar { get; set; }
        public string AcWorkers { get; set; }
        public string AcPrStScrapIdentName { get; set; }
        public string AcPrStScrapQtyName { get; set; }
        public string AcPrStScrapPrcName { get; set; }
        public string AcPrStWasteQtyName { get; set; }
        public string AcPrStWastePrcName { get; set; }
        public string AcPrStUseScrap { get; set; }
        public string AcPrStUseWaste { get; set; }
        public string AcPrStShowRules { get; set; }
        public string AcPrStGrossNetQty { get; set; }
        public string AcPrStNoStepAuto { get; set; }
        /// <summary>
        /// Being int?, this keeps null apart from 0. Reading .Value while it is null throws
        /// InvalidOperationException, so check HasValue or use GetValueOrDefault first.
        /// </summary>
        public int? AnPrStNoStep { get; set; }
        public string AcPrStScrapWasteInQty { get; set; }
        public string AcClndAutoGen { get; set; }
        public string AcClndWorkSatday { get; set; }
        /// <summary>
        /// The Saturday shift and hour counts are independent of AnClndShifts and
        /// AnClndHourPerShifs below. Nothing here derives one from another or checks that they
        /// agree.
        /// </summary>
        public int? AnClndShiftsSatday { get; set; }
        public int? AnClndHourPerShifsSatday { get; set; }
        public int? AnClndShifts { get; set; }
        public int? AnClndHourPerShifs { get; set; }
        public string AcSchedule { get; set; }
        /// <summary>
        /// Unlike AnUserIns, which is int?, this member cannot hold null. An instance whose change
        /// user was never set reports 0, which cannot be told apart from a stored 0.
        /// </summary>
        public int AnUserChg { get; set; }
        /// <summary>
        /// Null means no change time is set. A non-nullable DateTime would instead default to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }
        public string AcWoexInpStartEndTime { get; set; }
        public string AcWoexInpGoodScrapPcs { get; set; }
        public string AcWoexInpHoldUp { get; set; }
        public string AcWoexInpEt { get; set; }
        public string AcWoexInpTimeTypeQty { get; set; }
        public string AcPrStResurs { get; set; }
        public string AcPrStQty { get; set; }
        public string AcPrStBatch { get; set; }
        public string AcPrStEtadditive { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcWoexInpTimeInParts { get; set; }
        public string AcWoexGoLastWo { get; set; }
        public string AcWoexFinishConfirmIssue { get; set; }
        public string AcWoexFinishConfirmReceive { get; set; }
        public string AcWoexInpTimeTpfTn { get; set; }
        public string AcWoexInpRatifyTime { get; set; }
        public string AcWoexInpRatifyPcs { get; set; }
        public string AcWoexInpOperValueInput { get; set; }
        public string AcPrStSi2prStNameMate { get; set; }
        public string AcPrStSi2prStNameOper { get; set; }
        public string AcDocTypeUsage { get; set; }
        public string AcPrStBaseMate { get; set; }
        public string AcPrStBaseOper { get; set; }
        public string AcPrStUmtime { get; set; }
        public string AcPrStUmsecond { get; set; }
        public string AcPrStUmminute { get; set; }
        public string AcPrStUmhour { get; set; }
        public string AcPrStUmday { get; set; }
        public string AcPrStUmweek { get; set; }
        public string AcPrStUmmonth { get; set; }
        public string AcPhantomUse { get; set; }
        public string AcRsrsCalendarId { get; set; }
        /// <summary>
        /// These start and end values are separate DateTime? members. Nothing here requires the end
        /// to follow the start, or both to be set together.
        /// </summary>
        public DateTime? AdRsrsWorkTimeStart { get; set; }
        public DateTime? AdRsrsWorkTimeEnd { get; set; }
        /// <summary>
        /// A byte? holds 0 to 255 or null. Assigning an int needs an explicit cast, and in an
        /// unchecked context (byte)300 wraps to 44, so larger values must be range-checked before
        /// they are stored.
        /// </summary>
        public byte? AnSchdWooper2Calendar { get; set; }

        public byte? AnPrStDecPlacesProduc { get; set; }
        public byte? AnPrStDecPlacesTools { get; set; }
        public byte? AnPrStDecPlacesQty { get; set; }
        public byte? AnPrStStructTest { get; set; }
        /// <summary>
        /// Decimal keeps base-ten digits exactly, so a value such as 0.1 is stored without the
        /// rounding a double would add.
        /// </summary>
        public decimal? AnPrStOptimalQty { get; set; }
        public string AcSchdCalendarPurOrd { get; set; }
        public string AcSchdCalendarWo { get; set; }
        public int? AnSchdDeliveryTime { get; set; }
        public string AcSchdType { get; set; }
        public string AcSchdTypeFormula { get; set; }
        public byte? AnWoexDecPlacesProd { get; set; }
        public byte? AnWoexDecPlacesMate { get; set; }
        public byte? AnWoexDecPlacesOper { get; set; }
        public int? AnSchdUnionTime4Prod { get; set; }
        public int? AnSchdUnionTime4Mate { get; set; }
        /// <summary>
        /// This decimal-places member is int?, while the other decimal-places members here are
        /// byte?. It therefore also accepts negatives and values above 255.
        /// </summary>
        public int? AnPlanDecPlacesBom { get; set; }
        public byte? AnWoexAupdPosActive { get; set; }
        public byte? AnWoexAupdPosQty4Qty { get; set; }
        public byte? AnWoexAupdPosSchd4Qty { get; set; }
        public byte? AnSchdPrimaryTime { get; set; }
        public byte? AnSchdUseTpf { get; set; }
        public string AcPlanSbom2purOrdType { get; set; }
        public string AcScdaartisDb { get; set; }
        public byte? AnPlanSbomlowrQtyLvl0 { get; set; }
        public byte? AnPrStSubLvl { get; set; }
        public byte? AnWoexWostatusFromDocu2 { get; set; }
        public byte? AnPrStIdentShowOnlyActive { get; set; }
        public byte? AnWoexWostatusFromDocu { get; set; }
        public byte? AnPlanSbomcloseCalc { get; set; }
        public byte? AnWoexAupdPosSchd4Schd { get; set; }
        public string AcWoexInpStartEndTimeDate { get; set; }
        public byte? AnPrStVariantSubLvl { get; set; }
        public string AcWoexInpWorker { get; set; }
        public byte? AnPrStCooperaUm { get; set; }
        public string AcPrStMateDefaults { get; set; }
        public string AcPrStOperDefaults { get; set; }
        public byte? AnPrStExclusive { get; set; }
        public string AcWoexInpEtdefault { get; set; }
        public byte? AnWoexAupdSubWoqty { get; set; }
        /// <summary>
        /// Seven independent int? members share this prefix and end in P, Z, E, R, I, O and D. No
        /// code here links them or limits their values.
        /// </summary>
        public int? AnWoexStatusClrP { get; set; }
        public int? AnWoexStatusClrZ { get; set; }
        public int? AnWoexStatusClrE { get; set; }
        public int? AnWoexStatusClrR { get; set; }
        public int? AnWoexStatusClrI { get; set; }
        public int? AnWoexStatusClrO { get; set; }
        public int? AnWoexStatusClrD { get; set; }
        public string AcWoexBuyOrdDateType { get; set; }
        public byte? AnWoexclusive { get; set; }
        public string AcWoexSoicosts { get; set; }
        public byte? AnWoexReserve { get; set; }
        public byte? AnWoexWocreateOrder { get; set; }
        public string AcWoanEffic1Formula { get; set; }
        public string AcWoanEffic2Formula { get; set; }
        /// <summary>
        /// C# is case-sensitive, so these lower-case member names must be written exactly as
        /// declared.
        /// </summary>
        public byte? Anwoexlnkdocsgneql { get; set; }
        public string Acwoexunfinishop { get; set; }
        /// <summary>
        /// Non-nullable, so a freshly constructed instance holds 0 here.
        /// </summary>
        public int Anid { get; set; }

        public byte? Anrsrsuseworker4capacity { get; set; }
        public byte? Anrsrsshowincomegrp { get; set; }
        public string AcWoexMoveCheckUpd { get; set; }
        public byte? AnPlanSbomsuppType { get; set; }
        public string AcWoexInpScraps { get; set; }
        public string AcWoexRcvNegQty { get; set; }
        public string AcWoexResursWorkers { get; set; }
        public string AcWoexinpNote { get; set; }
        public string AcWomtinpGoodScrapPcs { get; set; }
        public string AcWomtinpHoldUp { get; set; }
        public string AcWomtinpScraps { get; set; }
        public string AcWomtinpEt { get; set; }
        public string AcWomtinpEtdefault { get; set; }
        public string AcWomtinpRatifyPcs { get; set; }
        public string AcWomtinpRatifyTime { get; set; }
        public string AcWomtinpTimeTpfTn { get; set; }
        public string AcWomtinpTimeTypeQty { get; set; }
        public string AcWomtinpNote { get; set; }
        public string AcWoexResursWorkersRegOper { get; set; }
        public string AcWoexRegOperLeadType { get; set; }
        public byte? AnWoexUseTpf { get; set; }
        public string AcPrstIdentChildDef { get; set; }

        public string AcProdWocrePrstChk { get; set; }
        public string AcProdWocreActiveChk { get; set; }

        /// <summary>
        /// Like Anid, this is a plain int that starts at 0 on a new instance.
        /// </summary>
        public int AnQid { get; set; }
        public string AcPrStUmkg { get; set; }
        public string AcPrstAltStatesForWo { get; set; }
        /// <summary>
        /// A bool? has three states. A test such as x == true treats null as false, while reading
        /// .Value on null throws.
        /// </summary>
        public bool? AbWoexreserveSerialnoByReceiving { get; set; }
    }
}
