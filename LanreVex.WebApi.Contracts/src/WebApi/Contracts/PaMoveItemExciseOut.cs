using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents an output move item excise.
    /// </summary>
    public class PaMoveItemExciseOut
    {
        /// <summary>
        /// Gets or sets the item identifier.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        public int AnNo { get; set; }

        /// <summary>
        /// Gets or sets the cost driver item identifier.
        /// </summary>
        public int AnNoCost { get; set; }

        /// <summary>
        /// Gets or sets the access type.
        /// </summary>
        public string AcType { get; set; }

        /// <summary>
        /// Gets or sets the transport calculation type.
        /// </summary>
        public string AcTransportCalcType { get; set; }

        /// <summary>
        /// Gets or sets the AdSet to calculate the RVC.
        /// </summary>
        public string AcInCalcRvc { get; set; }

        /// <summary>
        /// Gets or sets the AdSet baseline.
        /// </summary>
        public string AcIncBase { get; set; }

        /// <summary>
        /// Gets or sets the value from the AdSus column.
        /// </summary>
        public double AnValue { get; set; }

        /// <summary>
        /// Gets or sets the value of the AdSuspPerc column.
        /// </summary>
        public double AnValuePercent { get; set; }

        /// <summary>
        /// Gets or sets the value in the calendar currency.
        /// </summary>
        public decimal AnPvvalue { get; set; }

        /// <summary>
        /// Gets or sets the value in the expense currency.
        /// </summary>
        public decimal AnPvocvalue { get; set; }

        /// <summary>
        /// Gets or sets the user who inserted the record.
        /// </summary>
        public int? AnUserIns { get; set; }

        /// <summary>
        /// Gets or sets the user who corrected the record.
        /// </summary>
        public int? AnUserChg { get; set; }

        /// <summary>
        /// Gets or sets the date inserted.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }

        /// <summary>
        /// Gets or sets the date of correction.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string AcCurrency { get; set; }

        /// <summary>
        /// Gets or sets the base type.
        /// </summary>
        public string AcBaseType { get; set; }

        /// <summary>
        /// Gets or sets the AdSet name.
        /// </summary>
        public string AcSetOfTax { get; set; }

        /// <summary>
        /// Gets or sets the navigational property for AdSet related to AcSetOfTax.
        /// </summary>
        public PaDuty AcSetOfTaxNavigation { get; set; }

        /// <summary>
        /// Gets or sets the quantity of the article.
        /// </summary>
        public decimal? AnQty { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime? AdDate { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure of the article.
        /// </summary>
        public string AcUm { get; set; }

        /// <summary>
        /// Gets or sets whether Inventory value should be excise-included.
        /// </summary>
        public string AcIncStockValue { get; set; }

        /// <summary>
        /// Gets or sets the version of data.
        /// </summary>
        public int AnQid { get; set; }
    }
}
