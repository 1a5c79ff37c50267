/*
 * Holds the pricing for one item in one warehouse: several price levels, each with a P-suffixed
 * companion, plus a formula, sale and buy prices, a currency and an optional discount window.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSetItemPriceForWrh
    {
        public string Ident { get; set; }

        public string Warehouse { get; set; }

        /// <summary>
        /// Price levels are doubles while SalePrice, Discount and the discount prices are decimals,
        /// so mixing them needs an explicit conversion.
        /// </summary>
        public double PrStPriceP { get; set; }

        public double PrStPrice { get; set; }

        public double Wsprice2P { get; set; }

        public double Wsprice2 { get; set; }

        public double WspriceP { get; set; }

        public double Wsprice { get; set; }

        public double RtpriceP { get; set; }

        public decimal Discount { get; set; }

        public double Rtprice { get; set; }

        public string Formula { get; set; }

        public decimal SalePrice { get; set; }

        public string Currency { get; set; }

        public decimal? BuyPrice { get; set; }

        public int AnQid { get; set; }

        /// <summary>
        /// Nullable bounds; null leaves that end of the discount period unset.
        /// </summary>
        public DateTime? DiscountBegin { get; set; }

        public DateTime? DiscountEnd { get; set; }

        public decimal? DiscountPrice { get; set; }
        public decimal? DiscountPriceRt { get; set; }

        public decimal? MarkLabelPrice { get; set; }
    }
}
