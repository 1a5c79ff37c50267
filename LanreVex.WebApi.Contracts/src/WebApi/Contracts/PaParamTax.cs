using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Tax settings for one combination of goods type and way of sale.
    /// </summary>
    public class PaParamTax
    {
        /// <summary>
        /// PrimaryKey
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Type of goods
        /// </summary>
        public string GoodsType { get; set; }

        /// <summary>
        /// Way of sale
        /// </summary>
        public string WayOfSale { get; set; }

        /// <summary>
        /// TAX goods tax group
        /// </summary>
        public string TaxTypeGoods { get; set; }

        /// <summary>
        /// TAX goods tax value
        /// </summary>
        public decimal? TaxTypeGoodsVat { get; set; }
        /// <summary>
        /// Each tax group is paired with its nullable rate; a null rate is distinct from 0.
        /// </summary>
        public string TaxTypeService { get; set; }
        public decimal? TaxTypeServiceVat { get; set; }
        /// <summary>
        /// Covers goods taxed as services and services taxed as goods, each with its own group and
        /// rate.
        /// </summary>
        public string TaxTypeGoodsAsService { get; set; }
        public decimal? TaxTypeGoodsAsServiceVat { get; set; }
        public string TaxTypeServiceAsGoods { get; set; }
        public decimal? TaxTypeServiceAsGoodsVat { get; set; }
    }
}
