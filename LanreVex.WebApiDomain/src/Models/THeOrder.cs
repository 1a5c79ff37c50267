/*
 * Holds an order header: parties, payment and delivery settings, totals, signer stamps, and many
 * general-purpose fields. Its lines sit in the THeOrderItem collection, joined on AcKey, and an
 * optional single THeOrderFiscalisation hangs off it. Attributes on the navigations say which
 * string properties act as foreign keys, including a two-column key into TPaSetDocTypeStat. The
 * class computes nothing, so every total and date stored here has to be set by the code that fills
 * it.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeOrder
    {
        /// <summary>
        /// Starts with an empty line collection so callers can add items to a new order right away
        /// without checking for null.
        /// </summary>
        public THeOrder()
        {
            THeOrderItem = new HashSet<THeOrderItem>();
        }

        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcStatus { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcConsignee { get; set; }
        public string AcReceiver { get; set; }
        public string AcContactPrsn { get; set; }
        public string AcPriceRate { get; set; }
        public string AcPayMethod { get; set; }
        public string AcDelivery { get; set; }
        public string AcForm { get; set; }
        public DateTime? AdDeliveryDeadline { get; set; }
        /// <summary>
        /// AnDaysForValid and AdDateValid are stored independently, so changing the day count does
        /// not update the date, or the reverse.
        /// </summary>
        public int AnDaysForValid { get; set; }
        public DateTime? AdDateValid { get; set; }
        public int? AnClerk { get; set; }
        public string AcConfrm { get; set; }
        /// <summary>
        /// AnValue, AnDiscount, AnVat and AnForPay are plain decimal fields that default to 0, and
        /// no code here keeps AnForPay in step with the other three.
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
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnNoteClerk { get; set; }
        public string AcNote { get; set; }
        public decimal? AnRoundItem { get; set; }
        public decimal? AnRoundValue { get; set; }
        public string AcRoundVatonDoc { get; set; }
        public string AcRefNo3 { get; set; }
        public string AcRefNo4 { get; set; }
        public int? AnFgnBankNo { get; set; }
        public int? AnSigner1 { get; set; }
        public DateTime? AdSigned1 { get; set; }
        public int? AnSigner2 { get; set; }
        public DateTime? AdSigned2 { get; set; }
        public int? AnSigner3 { get; set; }
        public DateTime? AdSigned3 { get; set; }
        public string AcInternalNote { get; set; }
        /// <summary>
        /// Ten free string fields (Sa to Sj), ten nullable decimal fields (Na to Nj) and four
        /// nullable date fields (Da to Dd) follow, with no meaning fixed by this class.
        /// </summary>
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
        public decimal? AnCurrValue { get; set; }
        public string AcTriangTrans { get; set; }
        public string AcUpnprint { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnRoundItemFc, AnRoundPrice and AnRoundValueOc are non-nullable decimals, unlike
        /// AnRoundItem and AnRoundValue above, which may be null.
        /// </summary>
        public decimal AnRoundItemFc { get; set; }
        public decimal AnRoundPrice { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public int? AnOurBankAcctNo { get; set; }
        public int? AnOurBankAcctNoFgn { get; set; }
        public decimal? AnFxRate { get; set; }
        public string AcRetailSale { get; set; }
        public string AcInsertedFrom { get; set; }
        public string AcFiscStatus { get; set; }
        public DateTime? AdDateTimePrint { get; set; }
        public string AcBuyerCostCenterId { get; set; }
        public int? AnBuyerCostCenterIdDef { get; set; }
        public int? AnBuyerIdDef { get; set; }
        public string AcBuyerID { get; set; }

        [ForeignKey("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        /// <summary>
        /// The comma-separated list makes this a composite foreign key. AcDocType and AcStatus
        /// together must match the key of TPaSetDocTypeStat, in that key's order.
        /// </summary>
        [ForeignKey("AcDocType, AcStatus")]
        public TPaSetDocTypeStat AcStatusNavigation { get; set; }
        /// <summary>
        /// Consignee and receiver both point to THeSetSubj. Each needs its own attribute so the two
        /// relationships stay apart and use different key properties.
        /// </summary>
        [ForeignKey("AcConsignee")]
        public THeSetSubj AcConsigneeNavigation { get; set; }
        [ForeignKey("AcReceiver")]
        public THeSetSubj AcReceiverNavigation { get; set; }
        [ForeignKey("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        [ForeignKey("AcDelivery")]
        public THeSetDelMet AcDeliveryNavigation { get; set; }
        /// <summary>
        /// On a collection navigation, the attribute names the property on the dependent side, so
        /// each THeOrderItem is matched through its own AcKey equal to this order's AcKey.
        /// </summary>
        [ForeignKey("AcKey")]
        public ICollection<THeOrderItem> THeOrderItem { get; set; }
        /// <summary>
        /// This side has no attribute. The relationship is keyed by the [ForeignKey("AcKey")] on
        /// THeOrderFiscalisation.AcKeyNavigation, which makes it a one-to-one on the shared key.
        /// </summary>
        public THeOrderFiscalisation THeOrderFiscalisation { get; set; }
    }
}
