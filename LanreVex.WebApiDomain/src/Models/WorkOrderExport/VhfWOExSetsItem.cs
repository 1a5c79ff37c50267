/*
 * Describes one work-order row with its document, item, quantities, schedule, status, parent
 * order, classification fields and generic text and numeric SI fields. The constructor gives
 * AnWOExRegOper an empty set, so registrations can be added without a null check, while
 * VHfDailyPlanItem stays null until assigned or loaded. Navigations link to the item through
 * AcIdent and to a subject through AcReceiver. THfWoexRegOper and VHfDailyPlanItem each point back
 * here through their VHfWoexSetsItem property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class VhfWOExSetsItem
    {
        /// <summary>
        /// The HashSet uses the default comparer, and THfWoexRegOper does not override equality, so
        /// adding the same instance twice keeps one copy while two distinct objects with equal
        /// fields are both kept.
        /// </summary>
        public VhfWOExSetsItem()
        {
            AnWOExRegOper = new HashSet<THfWoexRegOper>();
        }

        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public int? AnNo { get; set; }
        public string AcDocType { get; set; }
        public string AcDocTypeView { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcConsignee { get; set; }
        public string AcIdent { get; set; }
        /// <summary>
        /// The attribute names AcIdent above as the foreign key to THeSetItem by string, so
        /// renaming that property without updating the attribute breaks the mapping.
        /// </summary>
        [ForeignKey("AcIdent")]
        public virtual THeSetItem AcIdentNavigation { get; set; }
        public string AcUM { get; set; }
        public decimal? AnPlanQty { get; set; }
        public decimal? AnProducedQty { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public string AcStatus { get; set; }
        public string AcLnkKey { get; set; }
        public string AcLnkKeyView { get; set; }
        public int? AnLnkNo { get; set; }
        public DateTime? AdLnkDate { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcReceiver { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        public decimal? AnQtySeries { get; set; }
        public decimal? AnPlanWasteQty { get; set; }
        public decimal? AnWasteQty { get; set; }
        /// <summary>
        /// AnFieldNA and the AnSIFieldNA to NJ values are nullable decimals, while the AcSIField
        /// values are strings; this class does not interpret any of them.
        /// </summary>
        public decimal? AnFieldNA { get; set; }
        public DateTime? AdSchedStartTime { get; set; }
        public string AcReversal { get; set; }
        public string AcStatusMF { get; set; }
        public string AcParentWO { get; set; }
        public string AcParentWOView { get; set; }
        public decimal? AnParentWOQty { get; set; }
        public decimal? AnPlanScrapQty { get; set; }
        public decimal? AnPrcCompleted { get; set; }
        public decimal? AnScrapQty { get; set; }
        public string AcScrapIdent { get; set; }
        public string AcBuyOrdID { get; set; }
        public DateTime? AdWOFinishDate { get; set; }
        public string AcReceiveFinished { get; set; }
        public string AcPlanID { get; set; }
        public string AcPlanIDView { get; set; }
        public string AcName { get; set; }
        public string AcCreateFrom { get; set; }
        /// <summary>
        /// Byte fields such as AnSNTransfer, AnPrStWO and AnPriority hold 0 to 255 or null.
        /// </summary>
        public byte? AnSNTransfer { get; set; }
        /// <summary>
        /// AnWorkTime and AnThroTime are double? while the quantities are decimal?, so combining
        /// them requires a cast.
        /// </summary>
        public double? AnWorkTime { get; set; }
        public double? AnThroTime { get; set; }
        public string AcNote { get; set; }
        public string AcUM1 { get; set; }
        public string AcSISetOfItem { get; set; }
        public string AcSIClassif { get; set; }
        public string AcSIClassif2 { get; set; }
        public string AcSISerialNo { get; set; }
        public string AcSIFieldSA { get; set; }
        public string AcSIFieldSB { get; set; }
        public string AcSIFieldSC { get; set; }
        public string AcSIFieldSD { get; set; }
        public string AcSIFieldSE { get; set; }
        public string AcSIFieldSF { get; set; }
        public string AcSIFieldSG { get; set; }
        public string AcSIFieldSH { get; set; }
        public string AcSIFieldSI { get; set; }
        public string AcSIFieldSJ { get; set; }
        public decimal? AnSIFieldNA { get; set; }
        public decimal? AnSIFieldNB { get; set; }
        public decimal? AnSIFieldNC { get; set; }
        public decimal? AnSIFieldND { get; set; }
        public decimal? AnSIFieldNE { get; set; }
        public decimal? AnSIFieldNF { get; set; }
        public decimal? AnSIFieldNG { get; set; }
        public decimal? AnSIFieldNH { get; set; }
        public decimal? AnSIFieldNI { get; set; }
        public decimal? AnSIFieldNJ { get; set; }
        public byte? AnPrStWO { get; set; }
        public byte? AnPrStBasic { get; set; }
        public byte? AnWOUnion { get; set; }
        public string AcProdWOType { get; set; }
        public int? AnQIdGDPRLogS0 { get; set; }
        public string AcNaturalPersonR { get; set; }
        public int? AnQIdGDPRLogS1 { get; set; }
        public string AcNaturalPerson3 { get; set; }
        /// <summary>
        /// AnQId is the only non-nullable value field, so it reads as 0 on a new instance.
        /// </summary>
        public int AnQId { get; set; }
        public string AcProdVariant { get; set; }
        public byte? AnPriority { get; set; }
        public string AcServicedItem { get; set; }
        public string AcServicedItemName { get; set; }
        public string AcServicedItemStatus { get; set; }
        public int? AnServicedItemType { get; set; }
        public virtual ICollection<THfWoexRegOper> AnWOExRegOper { get; set; }
        /// <summary>
        /// The attribute names AcReceiver, so that string property supplies the key for the
        /// THeSetSubj navigation, and renaming it without updating the attribute breaks the
        /// mapping.
        /// </summary>
        [ForeignKey("AcReceiver")]
        public virtual THeSetSubj AcReveiverNavigation { get; set; }
        public virtual ICollection<VHfDailyPlanItem> VHfDailyPlanItem { get; set; }
    }
}
