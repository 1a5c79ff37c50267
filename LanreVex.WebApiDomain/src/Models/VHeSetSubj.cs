/*
 * Holds one business partner row for Entity Framework Core to read. Scalar properties carry the
 * columns, and four single-row navigations plus one collection are filled only when they are
 * loaded. ForeignKey attributes tie AcPost, AnClerk, AcPayMethod and AcPayer to their navigations,
 * and AcPayer points back at this same type, so partners can reference one another. The class has
 * no methods. Whether a value may be absent follows from each property's type. Buyer-side and
 * supplier-side settings sit side by side as parallel groups of properties.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Business partner (subject) row. Several properties hold foreign keys for the navigations
    /// below. Non-nullable value types such as AnKm, AnLimit and AnRebate require non-NULL view
    /// columns.
    /// </summary>
    public class VHeSetSubj
    {
        /// <summary>
        /// The string properties here are reference types, so a NULL column simply arrives as null
        /// rather than failing the read, unlike the int and decimal members further down.
        /// </summary>
        public string AcSubject { get; set; }
        public string AcBuyer { get; set; }
        public string AcSupplier { get; set; }
        public string AcBank { get; set; }
        public string AcRegion { get; set; }
        public string AcSuprCommune { get; set; }
        public string AcMunicipality { get; set; }
        public string AcLocComm { get; set; }
        public string AcWarehouse { get; set; }
        public string AcWorker { get; set; }
        public string AcUser { get; set; }
        public string AcDept { get; set; }
        public string AcSubUnit { get; set; }
        public string AcSchool { get; set; }
        public string AcInstitution { get; set; }
        public string AcAddress { get; set; }
        public string AcName2 { get; set; }
        public string AcName3 { get; set; }
        public string AcPost { get; set; }
        /// <summary>
        /// Joins the postcode table on AcPost. When AcPost is null or has no match,
        /// AcPostNavigation stays null.
        /// </summary>
        [ForeignKey("AcPost")]
        public THeSetPostCode AcPostNavigation { get; set; }
        /// <summary>
        /// Unlike AcPost just above, AcCountry has no navigation, so the country is only a raw
        /// value and resolving it needs a separate query.
        /// </summary>
        public string AcCountry { get; set; }
        /// <summary>
        /// When an instance is built in code rather than read, this int starts at 0, so 0 cannot be
        /// told apart from a value that was never set.
        /// </summary>
        public int AnKm { get; set; }
        public string AcCode { get; set; }
        public string AcVatcodePrefix { get; set; }
        public string AcPhone { get; set; }
        public string AcFax { get; set; }
        public string AcPriceRate { get; set; }
        /// <summary>
        /// Buyer-side terms. The matching supplier-side values are the AcSupp and AnSupp properties
        /// further down.
        /// </summary>
        public int AnDaysForPayment { get; set; }
        public string AcYearStatement { get; set; }
        /// <summary>
        /// AdDateState is nullable while the statement text beside it is a string, so either one
        /// can be present without the other, and code reading them should check each one on its
        /// own.
        /// </summary>
        public DateTime? AdDateState { get; set; }
        public string AcStatement { get; set; }
        /// <summary>
        /// A non-nullable decimal: a row with no limit set still reads as 0 here, so a zero limit
        /// and an absent limit look the same.
        /// </summary>
        public decimal AnLimit { get; set; }
        public DateTime? AdDateLimit { get; set; }
        public string AcSubjTypeSupp { get; set; }
        public string AcSubjTypeBuyer { get; set; }
        public string AcStockManage { get; set; }
        public string AcStockValue { get; set; }
        public string AcStockInMinus { get; set; }
        public DateTime? AdDateInvent { get; set; }
        /// <summary>
        /// Nullable clerk id used as the key of AnClerkNavigation. No clerk means no join.
        /// AnSuppClerk has no navigation.
        /// </summary>
        public int? AnClerk { get; set; }
        /// <summary>
        /// The attribute names the key property by string, so renaming AnClerk without changing
        /// this text breaks the mapping. The same holds for the other ForeignKey attributes in this
        /// class.
        /// </summary>
        [ForeignKey("AnClerk")]
        public VPaSysUsersSelect AnClerkNavigation { get; set; }
        /// <summary>
        /// Non-nullable, so a subject read with no rebate shows 0, while AnMaxRebate further down
        /// is kept as a separate value.
        /// </summary>
        public decimal AnRebate { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcCurrency { get; set; }
        public string AcConsignee { get; set; }
        public string AcIdentList { get; set; }
        public string AcPriceCalcMethod { get; set; }
        public string AcPayMethod { get; set; }
        /// <summary>
        /// Joins the payment method view on its AcPayMethod. A subject with no payment method
        /// leaves the navigation null. AcSuppPayMet has no navigation.
        /// </summary>
        [ForeignKey("AcPayMethod")]
        public VHeSetPayMet AcPayMethodNavigation { get; set; }
        public string AcDelivery { get; set; }
        public string AcRegNo { get; set; }
        public string AcPayer { get; set; }
        /// <summary>
        /// Self-reference: the payer is another row of this same type, loaded as a VHeSetSubj whose
        /// own AcPayerNavigation can point onward. Nothing in the class prevents a chain of payers
        /// from leading back to an earlier subject, so code that follows payers repeatedly should
        /// expect that.
        /// </summary>
        [ForeignKey("AcPayer")]
        public VHeSetSubj AcPayerNavigation { get; set; }
        public string AcActivityCode { get; set; }
        /// <summary>
        /// Two timestamp and user-id pairs, all nullable. The user ids are plain ints with no
        /// navigation, unlike AnClerk, so turning them into users takes a separate lookup.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        /// <summary>
        /// From here the supplier-side members mirror the buyer-side ones above. For example,
        /// AnSuppPayDays matches AnDaysForPayment and AnSuppLimit matches AnLimit. Changing one
        /// side does not touch the other.
        /// </summary>
        public string AcSuppPriceCalcMet { get; set; }
        public decimal AnSuppDiscount { get; set; }
        public string AcSuppSaleMet { get; set; }
        public string AcSuppYearStatement { get; set; }
        public DateTime? AdSuppDateSta { get; set; }
        /// <summary>
        /// A non-nullable int like its buyer counterpart, so missing payment days read as 0 days.
        /// </summary>
        public int AnSuppPayDays { get; set; }
        public string AcSuppPayMet { get; set; }
        public string AcSuppStatement { get; set; }
        public decimal AnSuppLimit { get; set; }
        public DateTime? AdSuppDateLim { get; set; }
        public string AcSuppDelivery { get; set; }
        public string AcSuppCurr { get; set; }
        /// <summary>
        /// A nullable int, so a supplier-side clerk can be absent, just as AnClerk can on the buyer
        /// side.
        /// </summary>
        public int? AnSuppClerk { get; set; }
        public string AcPayOrdPriorty { get; set; }
        public string AcSwiftcode { get; set; }
        public string AcAtwarehouse { get; set; }
        public string AcMunicipCode { get; set; }
        public string AcDispDoc { get; set; }
        public string AcSetOfInterestRates { get; set; }
        public string AcNote { get; set; }
        public string AcStockRetailValue { get; set; }
        public string AcSeparSaleCalc { get; set; }
        /// <summary>
        /// Parity values come in four strings: buyer and supplier, each with a Post variant.
        /// AcParityType and AcSuppParityType further down add a type for each side.
        /// </summary>
        public string AcParity { get; set; }
        public string AcParityPost { get; set; }
        public string AcSuppParity { get; set; }
        public string AcSuppParityPost { get; set; }
        public string AcSkis { get; set; }
        public string AcXmldocType { get; set; }
        public string AcXmldocCript { get; set; }
        public string AcXmldocSign { get; set; }
        public string AcXmlglnno { get; set; }
        public string AcCreatePayOrd { get; set; }
        /// <summary>
        /// Generic extra fields: ten strings, ten decimals and four dates. Only the dates are
        /// nullable.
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
        public decimal AnFieldNa { get; set; }
        public decimal AnFieldNb { get; set; }
        public decimal AnFieldNc { get; set; }
        public decimal AnFieldNd { get; set; }
        public decimal AnFieldNe { get; set; }
        public decimal AnFieldNf { get; set; }
        public decimal AnFieldNg { get; set; }
        public decimal AnFieldNh { get; set; }
        public decimal AnFieldNi { get; set; }
        public decimal AnFieldNj { get; set; }
        public DateTime? AdFieldDa { get; set; }
        public DateTime? AdFieldDb { get; set; }
        public DateTime? AdFieldDc { get; set; }
        public DateTime? AdFieldDd { get; set; }
        public string AcIntrstsBuyer { get; set; }
        public string AcIntrstsSupplier { get; set; }
        public string AcRsbainDistrikt { get; set; }
        public string AcHttppath { get; set; }
        /// <summary>
        /// Ten nullable decimals, unlike AnFieldNa to AnFieldNj, which default to zero when set in
        /// code.
        /// </summary>
        public decimal? AnSubjVar1 { get; set; }
        public decimal? AnSubjVar2 { get; set; }
        public decimal? AnSubjVar3 { get; set; }
        public decimal? AnSubjVar4 { get; set; }
        public decimal? AnSubjVar5 { get; set; }
        public decimal? AnSubjVar6 { get; set; }
        public decimal? AnSubjVar7 { get; set; }
        public decimal? AnSubjVar8 { get; set; }
        public decimal? AnSubjVar9 { get; set; }
        public decimal? AnSubjVar10 { get; set; }
        public string AcPerInv { get; set; }
        public string AcSuppPerInv { get; set; }
        public string AcBankCode { get; set; }
        public string AcCity { get; set; }
        public string AcWorkers { get; set; }
        public string AcIbanprefix { get; set; }
        public string AcSuprDept { get; set; }
        /// <summary>
        /// Nullable coordinates. Absent means unknown, not zero.
        /// </summary>
        public decimal? AnLatitude { get; set; }
        public decimal? AnLongitude { get; set; }
        public decimal AnMaxRebate { get; set; }
        /// <summary>
        /// Flags such as AcActive, AcIsEu and AcNaturalPerson are strings, not bools, so the type
        /// does not limit which values appear. Comparisons must match whatever values the data
        /// uses, and null is possible.
        /// </summary>
        public string AcActive { get; set; }
        public string AcActiveContacts { get; set; }
        public string AcDeptRegNo { get; set; }
        /// <summary>
        /// Nullable, unlike AnDaysForPayment, so no maximum delay is represented as null instead of
        /// 0.
        /// </summary>
        public int? AnMaxDaysPayDelay { get; set; }
        public string AcPayLoc { get; set; }
        public string AcBuyerLimitCtrl { get; set; }
        public string AcSubUnitCode { get; set; }
        public string AcJibcode { get; set; }
        public string AcPin { get; set; }
        public string AcDeptMuni { get; set; }
        /// <summary>
        /// Contact person ids for the supplier and buyer sides. Both are nullable ints without
        /// navigations, so finding the contact needs a separate query.
        /// </summary>
        public int? AnContactPrsnS { get; set; }
        public int? AnContactPrsnB { get; set; }
        public string AcSubUnitRegNo { get; set; }
        public string AcSubUnitTaxCode { get; set; }
        /// <summary>
        /// Working hours and days per week are both nullable, so either may be unknown on its own.
        /// </summary>
        public int? AnWorkingHours { get; set; }
        public int? AnWorkingDaysInWeek { get; set; }
        public string AcBudgetUser { get; set; }
        public string AcJBKJS { get; set; }
        public string AcExciseNumber { get; set; }
        /// <summary>
        /// Instalment counts for the buyer and supplier sides. They are nullable, so having no
        /// value differs from a count of 0.
        /// </summary>
        public int? AnInstalmentNo { get; set; }
        public int? AnSuppInstalmentNo { get; set; }
        public string AcBranch { get; set; }
        public string AcBranchForm { get; set; }
        public string AcLoyaltyPrefix { get; set; }
        public string AcDontSendReminders { get; set; }
        public string AcGln { get; set; }
        public string AcMunicipCreditor { get; set; }
        public string AcRetail { get; set; }
        public string AcFiscalNo { get; set; }
        public string AcPayerS { get; set; }
        public string AcAcctClaim { get; set; }
        public string AcAcctOblig { get; set; }
        public string AceSlogVer { get; set; }
        public string AcPincodePrefix { get; set; }
        public string AcAcctGlopen { get; set; }
        public string AcNoExciseCalc { get; set; }
        public string AcRsbainDistriktBuyer { get; set; }
        public string AcVatpayRealSupp { get; set; }
        /// <summary>
        /// Capacity and its unit are separate properties. A capacity may be present with a null
        /// unit, or a unit without a capacity, so both need checking before they are shown
        /// together.
        /// </summary>
        public decimal? AnWarehouseCapacity { get; set; }
        public string AcWarehouseCapacityUm { get; set; }
        public string AcAcctExpense { get; set; }
        public string AcAcctIncome { get; set; }
        public string AcPermitLumpCompen { get; set; }
        public string AcRemindersSendType { get; set; }
        public string AcPac { get; set; }
        public string AcEslogContractCt { get; set; }
        public string AcSkis2 { get; set; }
        /// <summary>
        /// Required int column. A NULL in the view makes reading the row fail.
        /// </summary>
        public int AnQid { get; set; }
        public string AcSubjectName { get; set; }
        /// <summary>
        /// A non-nullable decimal that reads as 0 when not set, like the other plain decimals here.
        /// </summary>
        public decimal AnAllowedInvShort { get; set; }
        public string AcAcctRebateExtra { get; set; }
        public string AcVeterinarian { get; set; }
        /// <summary>
        /// A nullable date, so a subject that was never checked has null here, not a default date.
        /// </summary>
        public DateTime? AdAnafcheckDate { get; set; }
        public string AcParityType { get; set; }
        public string AcSuppParityType { get; set; }
        public string AcIsocode { get; set; }
        public string AcNaturalPerson { get; set; }
        public string AcIsEu { get; set; }
        public string AcWarehouseStockNotInQty { get; set; }
        public string AcRotationNumber { get; set; }

        /// <summary>
        /// Collection of the bank account table type THeSetSubjBank, not of the view
        /// VHeSetSubjBank. It is only filled when loaded explicitly, for example with Include.
        /// </summary>
        public ICollection<THeSetSubjBank> THeSetSubjBank { get; set; }
        /// <summary>
        /// Declared after the collection, but Entity Framework Core maps properties by name, so
        /// where a property sits in the class does not change how its column is read.
        /// </summary>
        public string AcLocation { get; set; }
    }
}
