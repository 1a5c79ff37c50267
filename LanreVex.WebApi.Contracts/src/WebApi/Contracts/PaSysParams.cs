/*
 * Holds one set of system parameters as a single object. It covers VAT and item defaults, decimal
 * place counts, company identity, minimum password length, currency and country, and document key
 * lengths. It also holds rounding amounts, price labels, fiscal and open dates, number generation
 * settings, due date and fx rate calculation codes, and several flags. Nothing here computes or
 * checks values. Ints and decimals default to 0 and bools to false when a sender leaves them out,
 * so a reader cannot tell 0 from unset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaSysParams
    {
        public string DefaultVATCode { get; set; }
        public string DefaultSetOfItem { get; set; }
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public bool IsVATObligee { get; set; }
        public string AcOurCompany { get; set; }
        public string AcOurCompanyName { get; set; }
        public string AcOurCompanyCode { get; set; }
        public string AcCompanyPrtTextB { get; set; }
        public string AcCompanyPrtTextA { get; set; }
        public int MinPasswordLength { get; set; }
        public string Currency { get; set; }
        public string CompanyCountryCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// acBankPrimary starts with a lowercase letter, unlike its neighbours, so anything
        /// matching by name must use it as written.
        /// </summary>
        public string acBankPrimary { get; set; }
        public string CompanyLogo { get; set; }
        public int OrderDaysValid { get; set; }
        /// <summary>
        /// DocKeyLenYear, DocKeyLenDocType and DocKeyLenNumber are three separate ints; nothing
        /// here checks their total against any key.
        /// </summary>
        public int DocKeyLenYear { get; set; }
        public int DocKeyLenDocType { get; set; }
        public int DocKeyLenNumber { get; set; }
        /// <summary>
        /// The rounding settings are decimals and default to 0 when unset.
        /// </summary>
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundPrice { get; set; }
        public decimal RoundTfc { get; set; }
        public decimal RoundValueOc { get; set; }
        public decimal RoundReceiving { get; set; }
        public decimal RoundPos { get; set; }
        public decimal RoundPosItem { get; set; }
        public string CalcInvoOutFxRate { get; set; }
        public string CalcInvoInFxRate { get; set; }
        /// <summary>
        /// Price0 to Price4 are five separate string properties rather than an array, so a sixth
        /// price needs a new property.
        /// </summary>
        public string Price0 { get; set; }
        public string Price1 { get; set; }
        public string Price2 { get; set; }
        public string Price3 { get; set; }
        public string Price4 { get; set; }
        /// <summary>
        /// The dates here are nullable, so an unset date is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? FiscalDate { get; set; }
        public DateTime? FiscalDateNew { get; set; }
        public DateTime? MoveNonMatOpenDate { get; set; }
        public DateTime? MoveOpenDate { get; set; }
        /// <summary>
        /// Subject and item number generation each use four separate values: a total length, a
        /// constant, a field name and a field length.
        /// </summary>
        public int GenerSubjNoLen { get; set; }
        public string GenerSubjNoConst { get; set; }
        public string GenerSubjNoField { get; set; }
        public int GenerSubjNoFieldLen { get; set; }
        public int GenerItemNoLen { get; set; }
        public string GenerItemNoConst { get; set; }
        public string GenerItemNoField { get; set; }
        public int GenerItemNoFieldLen { get; set; }
        public decimal AcctMinProfMarginOrder { get; set; }
        public string PrimCurrency { get; set; }
        public string CalcInvoOutFallDue { get; set; }
        public string CalcInvoInFallDue { get; set; }
        public bool FillRefFromSubj { get; set; }
        public bool FillDeptFromPersonResp { get; set; }
        public string ItemMethCalcUM2Qntty { get; set; }
        public string ItemUM2QnttyRound { get; set; }
        public decimal RoundQntty { get; set; }
        public bool SeparSaleCalc { get; set; }
        public string SetsItemSrchSubjCode { get; set; }
        public string ExternalIDControl { get; set; }
        public bool ActionRebateOnly { get; set; }
        public DateTime? FiscStartCounter { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
    }
}
