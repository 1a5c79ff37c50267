/*
 * Defines four data types for customs tariffs, duties and excise lines, with no logic.
 * PaCustTariffSaleEx and PaMoveItemExciseOut each hold a set-of-tax code string next to a PaDuty
 * object, and nothing here keeps the code and the object in step. The duty flags are bools on
 * PaDuty but strings on PaMoveItemExciseOut, so copying between them needs a conversion.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaCustTariffSaleEx
    {
        public string AcCustTariff { get; set; }
        public string AcSetOfTax { get; set; }
        public decimal AnExcisePercent { get; set; }
        public decimal AnExciseValue { get; set; }
        /// <summary>
        /// AdDate must hold a value, while AdDateTo can be null.
        /// </summary>
        public DateTime AdDate { get; set; }
        public decimal AnQty { get; set; }
        public string AcUm { get; set; }
        public string AcBaseType { get; set; }
        public string AcCurrency { get; set; }
        public string AcAcctEdchaInvoInCr { get; set; }
        public string AcAcctEdchaInvoOutCr { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdDateTo { get; set; }
        /// <summary>
        /// Nullable here, whereas PaCustTariff.Anrate is a plain decimal that reads 0 when unset.
        /// </summary>
        public decimal? AnRate { get; set; }
        public PaDuty Duty { get; set; }
    }

    public class PaDuty
    {
        public string AcSetOfTax { get; set; }
        public string AcName { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public string AcDutyType { get; set; }
        /// <summary>
        /// Despite the Ac prefix these flags are bools and default to false.
        /// </summary>
        public bool AcIncBase { get; set; }
        public bool AcIncStockValue { get; set; }
        public bool AcInCalcRvc { get; set; }
        public bool AcHrspendTax { get; set; }
        public string AcHrsubType { get; set; }
        public int AnQid { get; set; }
        public bool AcIncSuppForPay { get; set; }
        public bool AcHrdeposit { get; set; }
    }

    public class PaCustTariff
    {
        /// <summary>
        /// Most member names in this type are lower-cased after the first letter, unlike the other
        /// types in this file, so any mapping by name must match this spelling.
        /// </summary>
        public string Accusttariff { get; set; } //Acc. cust. tariff.
        public string Acname { get; set; } //Name
        public string Acsetoftax { get; set; } //Set of tax
        public decimal Anrate { get; set; } //Rate(%)
        public string Acacctedchainvoincr { get; set; } //Account inc. in invoices
        public string Acacctedchainvooutcr { get; set; } //Account out. in invoices
        public decimal Anexcisepercent { get; set; } //Excise (%)
        public decimal Anexcisevalue { get; set; } //Excise (value)
        public string Acpreloman { get; set; } //Breaking code
        public string Acum { get; set; } //UM
        public string Acaffildept { get; set; } //Dept
        public DateTime? Adtimeins { get; set; } //Insertion date
        public int? Anuserins { get; set; } //Inserted by
        public DateTime? Adtimechg { get; set; } //Update date
        public int? Anuserchg { get; set; } //Changed by
        public string Acdescr { get; set; } //Description
        public string AcEeequipment { get; set; } // Electronic and electrical equipment
        public int AnQid { get; set; }
        /// <summary>
        /// A string, not a bool, so its accepted values are whatever the reader takes.
        /// </summary>
        public string AcDisabled { get; set; }
        public string AcSuperiorCustTariff { get; set; } //Superior customs tariff
    }

    public class PaMoveItemExciseOut
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnNoCost { get; set; }
        public string AcType { get; set; }
        public string AcTransportCalcType { get; set; }
        public string AcInCalcRvc { get; set; }
        public string AcIncBase { get; set; }
        /// <summary>
        /// AnValue and AnValuePercent are double while AnPvvalue and AnPvocvalue are decimal, and
        /// C# needs an explicit cast to mix them in arithmetic.
        /// </summary>
        public double AnValue { get; set; }
        public double AnValuePercent { get; set; }
        public decimal AnPvvalue { get; set; }
        public decimal AnPvocvalue { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcCurrency { get; set; }
        public string AcBaseType { get; set; }
        public string AcSetOfTax { get; set; }
        public PaDuty AcSetOfTaxNavigation { get; set; }
        /// <summary>
        /// Nullable here, unlike the AnQty and AdDate members on PaCustTariffSaleEx.
        /// </summary>
        public decimal? AnQty { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcUm { get; set; }
        public string AcIncStockValue { get; set; }
        public int AnQid { get; set; }
    }
}
