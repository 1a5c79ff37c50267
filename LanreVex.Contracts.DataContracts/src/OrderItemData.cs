/*
 * One order line, tied to its header by order_uid, with product and tax group uids and the product
 * name and UPC code kept on the line itself.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class OrderItemData
    {
        public string order_item_uid { get; set; }
        public string order_uid { get; set; }
        public string product_uid { get; set; }
        public string tax_group_uid { get; set; }
        public string product_name { get; set; }
        public string product_upc_code { get; set; }
        public decimal quantity { get; set; }
        public decimal quantity_delivered { get; set; }
        /// <summary>
        /// Prices come as original and actual values, without and with tax, plus a line total; none
        /// is derived here.
        /// </summary>
        public decimal original_price { get; set; }
        public decimal? original_price_fee { get; set; }
        public decimal original_price_with_tax { get; set; }
        public decimal? original_price_commission { get; set; }
        public decimal price { get; set; }
        public decimal price_with_tax { get; set; }
        public decimal total_price_with_tax { get; set; }
        public decimal? discount_factor { get; set; }
        /// <summary>
        /// tax_factor is a string, unlike the decimal discount_factor, so it needs parsing before
        /// arithmetic.
        /// </summary>
        public string tax_factor { get; set; }
        public string measure_ref { get; set; }
        public string acNote { get; set; }
    }
}
