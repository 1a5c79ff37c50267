/*
 * Holds one warehouse's price set for a product, with a formula and currency. RT, WS, WS2 and PrSt
 * prices each come with a P twin; BuyPrice, SalePrice and MarkLabelPrice stand alone.
 */
using System;

namespace LanreVex.BackOffice.Models
{
	public class ProductSeparSalePriceViewModel
	{
		public int AnQid { get; set; }
		public string Warehouse { get; set; }
		public string Formula { get; set; }
		public string Currency { get; set; }
		public decimal MarkLabelPrice { get; set; }
		public decimal SalePrice { get; set; }
		public decimal RTPrice { get; set; }
		public decimal RTPriceP { get; set; }
		public decimal BuyPrice { get; set; }
		public decimal WSPrice { get; set; }
		public decimal WSPriceP { get; set; }
		public decimal WSPrice2 { get; set; }
		public decimal WSPrice2P { get; set; }
		public decimal PrStPrice { get; set; }
		public decimal PrStPriceP { get; set; }
		/// <summary>
		/// All discount fields are nullable, so a row without a discount leaves the amount, period
		/// and both discounted prices null.
		/// </summary>
		public decimal? Discount { get; set; }
		public DateTime? DiscountBegin { get; set; }
		public DateTime? DiscountEnd { get; set; }
		public decimal? DiscountPrice { get; set; }
		public decimal? DiscountPriceRt { get; set; }
	}
}
