/*
 * A mutable record with no logic: every member is a public auto-property, so outside code fills
 * and reads the object, and nothing here checks that related values agree. Most quantities and
 * rates are double?, which keeps "no value" apart from zero. The int, byte and DateTime members
 * can never be null and fall back to their defaults when not set.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;

    public class PHfPrStWorkOrderItems
    {
        /// <summary>
        /// Strings start as null, not empty, when an instance is created and nothing assigns them.
        /// </summary>
        public string acKey { get; set; }

        public int anNo { get; set; }

        public string acIdent { get; set; }

        public string acUM { get; set; }

        public string acUM3 { get; set; }

        public string acUMTime { get; set; }

        /// <summary>
        /// Because this is a double?, null means no value was supplied, and lifted arithmetic with
        /// null gives null instead of treating it as 0.
        /// </summary>
        public double? anPlanQty { get; set; }

        public double? anQty { get; set; }

        public double? anPrice { get; set; }

        public double? anRebate { get; set; }

        public double? anFieldNAx { get; set; }

        /// <summary>
        /// A byte holds only 0 to 255, so assigning a wider int needs an explicit cast, and in an
        /// unchecked context an out-of-range value wraps around.
        /// </summary>
        public byte anVariant { get; set; }

        public byte anVariantSubLvl { get; set; }

        public double? anQty1 { get; set; }

        public double? anQty3 { get; set; }

        public double? anBatch { get; set; }

        /// <summary>
        /// Unlike the double? quantities around it, this int cannot be null, so an unset value
        /// reads as 0.
        /// </summary>
        public int anQtyBase3 { get; set; }

        public int anQtyBase { get; set; }

        public string acDescr { get; set; }

        public string acOperationType { get; set; }

        public string acDelayType { get; set; }

        public double? anDelayQty { get; set; }

        public string acRuleID { get; set; }

        /// <summary>
        /// DateTime is not nullable, so an unset value reads as DateTime.MinValue instead of null,
        /// and callers cannot tell "unset" apart from that date.
        /// </summary>
        public DateTime adSchedStartTime { get; set; }

        public DateTime adSchedEndTime { get; set; }

        public string acScrapIdent { get; set; }

        public double? anScrapPrc { get; set; }

        public double? anPlanScrapQty1 { get; set; }

        public double? anPlanScrapQty { get; set; }

        public double? anScrapQty { get; set; }

        public double? anWastePrc { get; set; }

        public double? anWasteQty { get; set; }

        public double? anPlanWasteQty1 { get; set; }

        public double? anPlanWasteQty { get; set; }

        public string acIssueFinished { get; set; }

        public string acAutoPrepType { get; set; }

        public string acFieldSA { get; set; }

        public string acFieldSB { get; set; }

        public string acFieldSC { get; set; }

        public string acFieldSD { get; set; }

        public double? anFieldNA { get; set; }

        public double? anFieldNB { get; set; }

        public double? anFieldNC { get; set; }

        public string acFieldSE { get; set; }

        public string acNote { get; set; }

        public string acQtyFormula { get; set; }

        /// <summary>
        /// Like adSchedStartTime and adSchedEndTime, these two are not nullable and default to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime adTimeIns { get; set; }

        public DateTime adTimeChg { get; set; }

        public int anUserChg { get; set; }

        public int anUserIns { get; set; }

        /// <summary>
        /// anActive is a byte and acActive further down is a string; they are separate properties,
        /// and nothing keeps them in step.
        /// </summary>
        public byte anActive { get; set; }

        public double? anQtySE { get; set; }

        public double? anWasteQtySE { get; set; }

        public double? anPrcValue { get; set; }

        public string acSetOfItem { get; set; }

        public string acClassif { get; set; }

        public string acClassif2 { get; set; }

        public double? anResQty { get; set; }

        public double? anResScrapQty { get; set; }

        public double? anResWasteQty { get; set; }

        public string acActive { get; set; }

        public string acType { get; set; }

        public int anQId { get; set; }

        public string acProdVariant { get; set; }

        public int anQIdPrSt { get; set; }

        public string acUM1 { get; set; }

        public int anSubNo { get; set; }

        public byte anHasPicture { get; set; }

        public string acPrStScrapWasteInQty { get; set; }

        public double? anParentQty { get; set; }

        public double? anParentBatch { get; set; }

        public double? anCalcIssuedPrc { get; set; }

        public double? anFixedScrapQty { get; set; }

        public double? anFixedWasteQty { get; set; }

        public double? anScrapQty1 { get; set; }

        public double? anWasteQty1 { get; set; }

        /// <summary>
        /// The anCalc values are plain settable properties, and nothing in this class derives them
        /// from the other members.
        /// </summary>
        public double? anCalcScrap41 { get; set; }

        public double? anCalcWaste41 { get; set; }

        public double? anCalcNet41 { get; set; }

        public double? anCalcGross41 { get; set; }

        public double? anCalcNetQty4QB { get; set; }

        public double? anCalcGrossQty4QB { get; set; }

        public double? anCalcScrapQty4QB { get; set; }

        public double? anCalcWasteQty4QB { get; set; }

        public double? anCalcNetPlan { get; set; }

        public double? anCalcScrapPlan { get; set; }

        public double? anCalcWastePlan { get; set; }

        public double? anCalcGrossPlan { get; set; }

        public double? anCalcNetIssued { get; set; }

        public double? anCalcScrapIssued { get; set; }

        public double? anCalcWasteIssued { get; set; }

        public double? anCalcGrossIssued { get; set; }

        public double? anCalcStock { get; set; }
    }
}
