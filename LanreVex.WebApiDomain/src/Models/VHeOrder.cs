/*
 * Describes a header record with scalar fields, navigation properties to related types and
 * collections of dependent records. Each ForeignKey attribute names the scalar property or
 * properties whose values identify the related object. The THeOrderItem collection is tied back
 * through VHeOrderItem.AcKey. Navigations and collections have no initializers, so they stay null
 * until they are assigned or populated by whatever loads the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace LanreVex.WebApiDomain.Models
{
    public class VHeOrder
    {
        public string AcKey { get; set; }
        
        public string AcDocType { get; set; }
        /// <summary>
        /// The attribute holds the property name as a plain string, which the compiler does not
        /// check. Renaming AcDocType means updating this string and the one in the composite key
        /// below.
        /// </summary>
        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcStatus { get; set; }
        /// <summary>
        /// The comma-separated names form a composite foreign key, so AcDocType and AcStatus
        /// together pick one TPaSetDocTypeStat, and their order must match that type's key.
        /// AcDocType therefore takes part in two relationships at once.
        /// </summary>
        [ForeignKey("AcDocType, AcStatus")]
        public TPaSetDocTypeStat AcStatusNavigation { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcConsignee { get; set; }
        /// <summary>
        /// AcConsignee and AcReceiver both point to THeSetSubj. Each carries its own attribute so
        /// the two links to the same type are kept apart, and they may hold the same value or
        /// different ones.
        /// </summary>
        [ForeignKey("AcConsignee")]
        public THeSetSubj AcConsigneeNavigation { get; set; }
        public string AcReceiver { get; set; }
        [ForeignKey("AcReceiver")]
        public THeSetSubj AcReceiverNavigation { get; set; }
        public string AcContactPrsn { get; set; }
        public string AcPriceRate { get; set; }
        public string AcPayMethod { get; set; }

        [ForeignKey("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        public string AcDelivery { get; set; }
        [ForeignKey("AcDelivery")]
        public THeSetDelMet AcDeliveryNavigation { get; set; }

        public string AcForm { get; set; }
        public DateTime? AdDeliveryDeadline { get; set; }
        public int AnDaysForValid { get; set; }
        public DateTime? AdDateValid { get; set; }
        public int? AnClerk { get; set; }
        /// <summary>
        /// AnClerk is int?, so the link is optional: a null AnClerk leaves AnClerkNavigation null.
        /// AnUserIns links to the same VPaSysUsersSelect type through its own attribute. AnUserChg
        /// has no navigation and only holds the number.
        /// </summary>
        [ForeignKey("AnClerk")]
        public VPaSysUsersSelect AnClerkNavigation { get; set; }
        public string AcConfrm { get; set; }
        /// <summary>
        /// AnValue, AnDiscount, AnVat and AnForPay are non-nullable decimal, but
        /// VHeOrderItem.AnValue and AnForPay are double?. Summing items into these fields needs a
        /// cast and a null default, for example (decimal)(i.AnForPay ?? 0).
        /// </summary>
        public decimal AnValue { get; set; }
        public decimal AnDiscount { get; set; }
        public decimal AnVat { get; set; }
        public decimal AnForPay { get; set; }
        public string AcWarehouse { get; set; }
        public string AcStatement { get; set; }
        public string AcCurrency { get; set; }
        public int AnDaysForPayment { get; set; }
        public string AcDept { get; set; }
        public string AcContactPrsn3 { get; set; }
        public string AcDoc1 { get; set; }
        public string AcDoc2 { get; set; }
        public DateTime? AdDateDoc1 { get; set; }
        public DateTime? AdDateDoc2 { get; set; }
        public string AcFinished { get; set; }
        public string AcParity { get; set; }
        public string AcParityPost { get; set; }
        public int AnBnkAcctNo { get; set; }
        public string AcCode1 { get; set; }
        public string AcCode2 { get; set; }
        public string AcCode3 { get; set; }
        public string AcRefNo1 { get; set; }
        public string AcRefNo2 { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        [ForeignKey("AnUserIns")]
        public VPaSysUsersSelect AnUserInsNavigation { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnNoteClerk { get; set; }
        public string AcNoteClerkName { get; set; }
        public string AcNote { get; set; }
        public string AcInternalNote { get; set; }
        public string AcUserChgName { get; set; }
        public string AcKeyView { get; set; }
        public string AcDocTypeView { get; set; }
        public string AcRoundVatonDoc { get; set; }
        public decimal? AnCalcSum { get; set; }
        public decimal? AnRoundItem { get; set; }
        public decimal? AnRoundValue { get; set; }
        /// <summary>
        /// Double? is the same type as double?, written with the System.Double name.
        /// </summary>
        public Double? AnCalcDiscPrc { get; set; }
        public string AcRefNo3 { get; set; }
        public string AcRefNo4 { get; set; }
        public int? AnFgnBankNo { get; set; }
        public string AcReceiverName2 { get; set; }
        public string AcConsigneeName2 { get; set; }
        public string AcWarehouseName2 { get; set; }
        public int? AnSigner1 { get; set; }
        public DateTime? AdSigned1 { get; set; }
        public int? AnSigner2 { get; set; }
        public DateTime? AdSigned2 { get; set; }
        public int? AnSigner3 { get; set; }
        public DateTime? AdSigned3 { get; set; }
        public string AcFieldSa { get; set; }
        public string AcFieldSb { get; set; }
        public string AcFieldSc { get; set; }
        public string AcFieldSd { get; set; }
        public string AcFieldSe { get; set; }
        public string AcFieldSf { get; set; }
        public string AcFieldSg { get; set; }
        public string AcFieldSh { get; set; }
        public string AcFieldSi { get; set; }
        public string AcFieldSj { get; set; }
        /// <summary>
        /// AnFieldNa through AnFieldNj are decimal? here, unlike the non-nullable MfieldN… fields
        /// on VHeMovePrnItem. Copying from here to there needs a default for null.
        /// </summary>
        public decimal? AnFieldNa { get; set; }
        public decimal? AnFieldNb { get; set; }
        public decimal? AnFieldNc { get; set; }
        public decimal? AnFieldNd { get; set; }
        public decimal? AnFieldNe { get; set; }
        public decimal? AnFieldNf { get; set; }
        public decimal? AnFieldNg { get; set; }
        public decimal? AnFieldNh { get; set; }
        public decimal? AnFieldNi { get; set; }
        public decimal? AnFieldNj { get; set; }
        public DateTime? AdFieldDa { get; set; }
        public DateTime? AdFieldDb { get; set; }
        public DateTime? AdFieldDc { get; set; }
        public DateTime? AdFieldDd { get; set; }
        public string AcUpnreference { get; set; }
        public string AcUpncode { get; set; }
        public string AcUpncontrolNum { get; set; }
        public decimal? AnFxRate { get; set; }
        public decimal? AnCurrValue { get; set; }
        public string AcTriangTrans { get; set; }
        public string AcDocTypeStatusName { get; set; }
        public decimal AnRoundItemFc { get; set; }
        public decimal AnRoundPrice { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public int? AnOurBankAcctNo { get; set; }
        public int? AnOurBankAcctNoFgn { get; set; }

        /// <summary>
        /// AnState is a non-nullable int, so a new instance has state 0 until it is set.
        /// </summary>
        public int AnState { get; set; }
        public string AcSearchNoteClerkName { get; set; }
        public string AcSearchClerkName { get; set; }
        public string AcFreeStock { get; set; }
        public string AcNaturalPersonR { get; set; }
        public string AcNaturalPerson3 { get; set; }
        public string AcWayOfSaleR { get; set; }
        public string AcWayOfSale3 { get; set; }
        public int? AnQidGdprlogS0 { get; set; }
        public int? AnQidGdprlogS1 { get; set; }
        public int? AnQidGdprlogS2 { get; set; }
        public string AcRetailSale { get; set; }
        public string AcHRFiskalNumber { get; set; }
        public string AcZIK { get; set; }
        public string AcJIR { get; set; }
        public DateTime? AdDateTimePrint { get; set; }
        public string AcClerkName { get; set; }
        public string AcFiscStatus { get; set; }
        public string AcBuyerCostCenterId { get; set; }
        public int? AnNoBuyerCostCenter { get; set; }
        public int? AnNoBuyer { get; set; }
        public string AcBuyerID { get; set; }
        /// <summary>
        /// NotMapped keeps Error out of the mapping. Its value lives only on this instance and is
        /// gone once the object is loaded again.
        /// </summary>
        [NotMapped]
        public string Error { get; set; }
        /// <summary>
        /// On a collection, ForeignKey names the property on the dependent type, so every
        /// VHeOrderItem whose AcKey equals this AcKey belongs here. The collection is not created
        /// by this class; code that adds items must assign it first, or Add throws a
        /// NullReferenceException.
        /// </summary>
        [ForeignKey("AcKey")]
        public ICollection<VHeOrderItem> THeOrderItem { get; set; }

        /// <summary>
        /// THeRefund and LinkMnemoOrder carry no attribute, so their relationship is resolved by
        /// convention alone. Like THeOrderItem, both stay null until assigned or loaded.
        /// </summary>
        public List<THeRefund> THeRefund { get; set; }
        public ICollection<VMnLinkMnemoOrder> LinkMnemoOrder { get; set; }
        /// <summary>
        /// AnQid is int? here but a plain int on VHeOrderItem. Assigning this value to an item
        /// needs a null check or .Value.
        /// </summary>
        public int? AnQid { get; set; }
    }

}
