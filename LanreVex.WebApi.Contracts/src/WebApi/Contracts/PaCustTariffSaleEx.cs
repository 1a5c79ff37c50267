using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a customer tariff sale exception.
    /// </summary>
    public class PaCustTariffSaleEx
    {
        /// <summary>
        /// Gets or sets the customer tariff.
        /// </summary>
        public string AcCustTariff { get; set; }

        /// <summary>
        /// Gets or sets the set of tax.
        /// </summary>
        public string AcSetOfTax { get; set; }

        /// <summary>
        /// Gets or sets the excise percentage.
        /// </summary>
        public decimal AnExcisePercent { get; set; }

        /// <summary>
        /// Gets or sets the excise value.
        /// </summary>
        public decimal AnExciseValue { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime AdDate { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public decimal AnQty { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        public string AcUm { get; set; }

        /// <summary>
        /// Gets or sets the base type.
        /// </summary>
        public string AcBaseType { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string AcCurrency { get; set; }

        /// <summary>
        /// Gets or sets the chart of accounts income intervention code (invoices).
        /// </summary>
        public string AcAcctEdchaInvoInCr { get; set; }

        /// <summary>
        /// Gets or sets the chart of accounts outgoing intervention code (invoices).
        /// </summary>
        public string AcAcctEdchaInvoOutCr { get; set; }

        /// <summary>
        /// Gets or sets the user ID who inserted the record.
        /// </summary>
        public int? AnUserIns { get; set; }

        /// <summary>
        /// Gets or sets the user ID who changed the record.
        /// </summary>
        public int? AnUserChg { get; set; }

        /// <summary>
        /// Gets or sets the time when the record was inserted.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }

        /// <summary>
        /// Gets or sets the time when the record was changed.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }

        /// <summary>
        /// Gets or sets the record version number ID.
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Gets or sets the date until which the exception is valid.
        /// </summary>
        public DateTime? AdDateTo { get; set; }

        /// <summary>
        /// Gets or sets the rate.
        /// </summary>
        public decimal? AnRate { get; set; }

        /// <summary>
        /// Navigation to the duty record. It is expected to match AcSetOfTax, but nothing here
        /// enforces that the two agree. It is null unless loaded, so check before reading its
        /// flags.
        /// </summary>
        public PaDuty Duty { get; set; }
    }

    /// <summary>
    /// Duty (set of tax) definition. Here AcIncBase, AcInCalcRvc and AcIncStockValue are bool,
    /// while PaMoveItemExciseOut stores the same-named fields as strings. Copying between the two
    /// needs an explicit conversion.
    /// </summary>
    public class PaDuty
    {
        /// <summary>
        /// Key shared with PaCustTariffSaleEx.AcSetOfTax and PaMoveItemExciseOut.AcSetOfTax.
        /// </summary>
        public string AcSetOfTax { get; set; }
        public string AcName { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public string AcDutyType { get; set; }
        /// <summary>
        /// Bool here; string of the same name on PaMoveItemExciseOut.
        /// </summary>
        public bool AcIncBase { get; set; }
        public bool AcIncStockValue { get; set; }
        public bool AcInCalcRvc { get; set; }
        public bool AcHrspendTax { get; set; }
        public string AcHrsubType { get; set; }
        /// <summary>
        /// Record version number, non-nullable, so 0 when not supplied.
        /// </summary>
        public int AnQid { get; set; }
        public bool AcIncSuppForPay { get; set; }
        public bool AcHrdeposit { get; set; }
    }
}
