/*
 * Models one THeMove record, identified by the string AcKey, carrying parties, dates, amounts,
 * payment and delivery settings, fiscal and VAT data, and a block of generic fields. Many string
 * and int properties are paired with navigation properties through ForeignKeyAttribute, so each
 * reference is stored as its raw key and can also be reached as the related object. Child rows
 * such as items, cash lines, fiscal prints, links and refunds hang off collections.
 * THeMoveFiscalisation is a single companion reference. Only THeMoveItem is created in the
 * constructor; every other collection and reference starts null.
 */
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.Collections.Generic;


namespace LanreVex.WebApiDomain.Models
{
    public class THeMove
    {
        /// <summary>
        /// Seeds THeMoveItem with an empty HashSet so items can be added to a new instance at once.
        /// The other collections are never assigned here and stay null, so code must check or
        /// assign them before calling Add.
        /// </summary>
        public THeMove()
        {
            THeMoveItem = new HashSet<THeMoveItem>();
        }

        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        /// <summary>
        /// VHeMoveOutNavigation, VHeMoveOutPosNavigation and VRwInventoryLink all use AcKey itself
        /// as the foreign key, so each resolves to the row sharing this record's key. Changing
        /// AcKey redirects all three at once.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public VHeMoveOut VHeMoveOutNavigation { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public VHeMoveOutPos VHeMoveOutPosNavigation { get; set; }
        /// <summary>
        /// AcDocType is also one half of the composite key behind AcVerifyStatusNavigation, so
        /// changing it moves that link as well.
        /// </summary>
        public string AcDocType { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcDocType")]
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcReceiver { get; set; }
        /// <summary>
        /// AcReceiver, AcIssuer and AcPrsn3 each point to VHeSetSubj through their own attribute,
        /// so the three may name the same subject or different ones independently.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcReceiver")]
        public VHeSetSubj AcReceiverNavigation { get; set; }
        public string AcIssuer { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcIssuer")]
        public VHeSetSubj AcIssuerNavigation { get; set; }
        public string AcReceiverStock { get; set; }
        public string AcIssuerStock { get; set; }
        public string AcPrsn3 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcPrsn3")]
        public VHeSetSubj AcPrsn3Navigation { get; set; }
        public string AcContactPrsn { get; set; }
        public string AcDoc1 { get; set; }
        public DateTime? AdDateDoc1 { get; set; }
        public string AcDoc2 { get; set; }
        public DateTime? AdDateDoc2 { get; set; }
        /// <summary>
        /// AcStatement resolves to THeSetDocText, while AcFieldSa further down resolves to
        /// VHeSetDocText, a different type.
        /// </summary>
        public string AcStatement { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcStatement")]
        public THeSetDocText AcStatementNavigation { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcPriceRate { get; set; }
        public string AcPayMethod { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        public string AcDelivery { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcDelivery")]
        public THeSetDelMet AcDeliveryNavigation { get; set; }
        public string AcForm { get; set; }
        public string AcInvoiceForm { get; set; }
        public DateTime? AdDateInv { get; set; }
        public int AnDaysForPayment { get; set; }
        public DateTime? AdDateDue { get; set; }
        /// <summary>
        /// Money amounts in this class are mostly decimal, but AnDirectCost is double and
        /// AnReverseChargeCoefficient is double?. Arithmetic mixing them with the decimal amounts
        /// needs an explicit cast in C#.
        /// </summary>
        public decimal AnValue { get; set; }
        public decimal AnVat { get; set; }
        public decimal AnDiscount { get; set; }
        public decimal AnForPay { get; set; }
        public string AcLimitDuty { get; set; }
        /// <summary>
        /// AnClerk is nullable, so a record may have no clerk, and AnClerkNavigation then has
        /// nothing to resolve. AnUserIns points to the same VPaSysUsersSelect type through its own
        /// attribute.
        /// </summary>
        public int? AnClerk { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AnClerk")]
        public VPaSysUsersSelect AnClerkNavigation { get; set; }
        public string AcVerifiedPrices { get; set; }
        public string AcCurrency { get; set; }
        public decimal AnCurrValue { get; set; }
        public string AcCode1 { get; set; }
        public string AcCode2 { get; set; }
        public string AcCode3 { get; set; }
        public string AcPayPurpose1 { get; set; }
        public string AcPayPurpose2 { get; set; }
        public string AcPayPurpose3 { get; set; }
        public string AcRefNo1 { get; set; }
        public string AcRefNo2 { get; set; }
        public string AcDept { get; set; }
        public string AcContactPrsn3 { get; set; }
        public decimal AnRebate { get; set; }
        public decimal AnTransport { get; set; }
        public decimal AnDuty { get; set; }
        public double AnDirectCost { get; set; }
        public decimal AnIncTax { get; set; }
        public string AcPosted { get; set; }
        public string AcTransPaperForm { get; set; }
        public decimal AnVatin { get; set; }
        public DateTime? AdDateVat { get; set; }
        public string AcParity { get; set; }
        public string AcParityPost { get; set; }
        public string AcDutyTran { get; set; }
        public decimal AnVatbase { get; set; }
        /// <summary>
        /// AnBnkAcctNo is a non-nullable int, unlike AnOurBankAcctNo and AnOurBankAcctNoFgn. An
        /// unset value therefore reads as 0 rather than null.
        /// </summary>
        public int AnBnkAcctNo { get; set; }
        public string AcCreatFromWo { get; set; }
        public DateTime? AdDateBeforeVat { get; set; }
        public string AcIsocountry { get; set; }
        public string AcTriangTrans { get; set; }
        public string AcAcctClaimLiab { get; set; }
        public string AcVatattType { get; set; }
        public DateTime? AdVatattDate { get; set; }
        public string AcCreatePayOrd { get; set; }
        public string AcDeptOut { get; set; }
        public int? AnNoteClerk { get; set; }
        public DateTime? AdDateDdvpay { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AnUserIns")]
        public VPaSysUsersSelect AnUserInsNavigation { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// AnUserChg has no navigation property, unlike AnUserIns, so only the raw id is available.
        /// </summary>
        public int? AnUserChg { get; set; }
        public string AcContractNo { get; set; }
        public string AcIdbcstate { get; set; }
        public decimal AnRoundItem { get; set; }
        public decimal AnRoundValue { get; set; }
        public string AcRoundVatonDoc { get; set; }
        public string AcRefNo3 { get; set; }
        public string AcRefNo4 { get; set; }
        public string AcPackNum { get; set; }
        public string AcDocTypePayOrd { get; set; }
        public string AcDocTypePayOrdFgn { get; set; }
        public int? AnOurBankAcctNo { get; set; }
        public string AcNote { get; set; }
        public string AcInternalNote { get; set; }
        public int? AnFgnBankNo { get; set; }
        public string AcVerifyStatus { get; set; }
        /// <summary>
        /// The attribute names two key properties, so TPaSetDocTypeStat is matched on the pair
        /// AcDocType plus AcVerifyStatus. For example, the same AcVerifyStatus under a different
        /// AcDocType resolves to a different status row, and a null in either part leaves the
        /// navigation unresolved.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcDocType, AcVerifyStatus")]
        public TPaSetDocTypeStat AcVerifyStatusNavigation { get; set; }
        /// <summary>
        /// Each of the three signer slots pairs a nullable user id with a nullable time and carries
        /// no navigation.
        /// </summary>
        public int? AnSigner1 { get; set; }
        public DateTime? AdSigned1 { get; set; }
        public int? AnSigner2 { get; set; }
        public DateTime? AdSigned2 { get; set; }
        public int? AnSigner3 { get; set; }
        public DateTime? AdSigned3 { get; set; }
        public string AcFiskPrintNo { get; set; }

        public string AcFiskPrintNoS { get; set; }

        public string AcTransportCalcType { get; set; }

        public string AcFieldSa { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcFieldSa")]
        public VHeSetDocText AcFieldSaNavigation { get; set; }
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
        /// The generic numeric fields here are decimal?, whereas the link classes declare their
        /// AnFieldNa and AnFieldNb as non-nullable double.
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
        public string AcProc { get; set; }
        public string AcLoyaltyCard { get; set; }
        public string AcParityType { get; set; }
        public decimal? AnPaid2 { get; set; }
        public string AcUpnprint { get; set; }
        public int AnQid { get; set; }
        public string AcNote2 { get; set; }
        public string AcNote3 { get; set; }
        public string AcInsFromImport { get; set; }
        public decimal? AnLicensesBase { get; set; }
        public decimal? AnLicensesVat { get; set; }
        public DateTime? AdTimeFiscal { get; set; }
        public int? AnSeqWhNoIn { get; set; }
        public int? AnSeqWhNoOut { get; set; }
        public decimal AnRoundItemFc { get; set; }
        public string AcDeliveryUnderArt163a { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public decimal AnRoundPrice { get; set; }
        public string AcUjpdocId { get; set; }
        public string AcFiscSalesBookSetNo { get; set; }
        public string AcFiscSalesBookSerNo { get; set; }
        public string AcFiscSalesBookDocNo { get; set; }
        public DateTime? AdDateTimePrint { get; set; }
        /// <summary>
        /// AnSequence, like the other non-nullable numeric properties, reads 0 on a new instance
        /// until something sets it.
        /// </summary>
        public int AnSequence { get; set; }
        public string AcVatexclude { get; set; }
        public string AcFiscExclude { get; set; }
        public decimal AnRefund { get; set; }
        public decimal AnRefundCurr { get; set; }
        public double? AnReverseChargeCoefficient { get; set; }
        public string AcFiscStatus { get; set; }
        public string AcTransporter { get; set; }
        public string AcVehicleRegistrationNumber { get; set; }
        public string AcTrailerRegistrationNumber { get; set; }
        public int? AnTradeLedgerNo { get; set; }
        public int? AnOurBankAcctNoFgn { get; set; }
        public string AcRetailSale { get; set; }
        public int? AnRoomTableId { get; set; }
        public decimal AnFxrate { get; set; }
        public string AcCorrType { get; set; }
        public string AcBuyerCostCenterId { get; set; }
        public int? AnBuyerCostCenterIdDef { get; set; }
        public int? AnBuyerIdDef { get; set; }
        public string AcBuyerID { get; set; }
        public string AcSpecPayment { get; set; }
        public DateTime? AdAdvancePayment { get; set; }
        public string AcProtocol { get; set; }
        public string AcStornoType { get; set; }

        /// <summary>
        /// THeMoveCash, THeMoveFiscalPrints and THeLinkMoveCashReg each point back to THeMove
        /// through their own AcKey or Ackey foreign key, declared on the child side.
        /// </summary>
        public ICollection<THeLinkMoveCashReg> THeLinkMoveCashReg { get; set; }
        public ICollection<THeMoveItem> THeMoveItem { get; set; }
        public ICollection<THeMoveCash> THeMoveCash { get; set; }
        public ICollection<THeMoveFiscalPrints> THeMoveFiscalPrints { get; set; }
        public ICollection<THeMoveItemExciseOut> THeMoveItemExciseOut { get; set; }
        public ICollection<TMnLinkMnemoMove> LinkMnemoMove { get; set; }
        /// <summary>
        /// THeMoveFiscalisation is a single reference rather than a collection and stays null until
        /// assigned.
        /// </summary>
        public THeMoveFiscalisation THeMoveFiscalisation { get; set; }
        /// <summary>
        /// THeLinkMoveMove rows carry two THeMove navigations, one through Ackey and one through
        /// Aclnkkey. This class keeps two lists of them, and no attribute here ties either list to
        /// a particular side.
        /// </summary>
        public List<THeLinkMoveMove> THeLinkMoveMove { get; set; }
        public List<THeLinkMoveMove> THeLinkMoveMoveLnk { get; set; }
        public List<THeRefund> THeRefund { get; set; }
        /// <summary>
        /// VRwInventoryLink is a single reference keyed on AcKey, the same key as the record
        /// itself.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public VRwInventoryLink VRwInventoryLink { get; set; }
        /// <summary>
        /// AcType, AcLocked and AnTotalInvoice come after the navigation block but are ordinary
        /// scalar properties; AnTotalInvoice is nullable.
        /// </summary>
        public string AcType { get; set; }
        public string AcLocked { get; set; }
        public decimal? AnTotalInvoice { get; set; }
    }
}
