/*
 * Holds one line of an order: product, tax group, quantities and prices, all as decimal. It is
 * linked to its order by order_id and to move lines through tRA_LinkMoveItemOrderItem.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;

    public class tRA_OrderItem
    {
        /// <summary>
        /// Starts the link collection empty, as tRA_MoveItem does with its own collection of the
        /// same type, so links can be added without a null check.
        /// </summary>
        public tRA_OrderItem()
        {
            this.tRA_LinkMoveItemOrderItem = new HashSet<tRA_LinkMoveItemOrderItem>();
        }

        public int order_item_id { get; set; }
        public string order_item_uid { get; set; }
        public int order_id { get; set; }
        public int product_id { get; set; }
        public int tax_group_id { get; set; }
        public string product_name { get; set; }
        public string product_upc_code { get; set; }
        /// <summary>
        /// quantity and quantity_delivered are separate non-nullable decimals that both read 0 on a
        /// new line. Nothing here keeps one tied to the other.
        /// </summary>
        public decimal quantity { get; set; }
        public decimal quantity_delivered { get; set; }
        public decimal original_price { get; set; }
        public decimal original_price_fee { get; set; }
        public decimal original_price_with_tax { get; set; }
        public Nullable<decimal> original_price_commission { get; set; }
        public decimal price { get; set; }
        public decimal price_with_tax { get; set; }
        public decimal total_price_with_tax { get; set; }
        public decimal discount_factor { get; set; }
        public Nullable<System.DateTime> delivery_uts { get; set; }
        public string tax_factor { get; set; }
        public string measure_ref { get; set; }
        public Nullable<decimal> anPrice { get; set; }
        public string acNote { get; set; }
        public System.DateTime version_uts { get; set; }
        public int site_id { get; set; }

        public virtual ICollection<tRA_LinkMoveItemOrderItem> tRA_LinkMoveItemOrderItem { get; set; }
        public virtual tRA_Order tRA_Order { get; set; }
        public virtual tRA_SetTaxGroup tRA_SetTaxGroup { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
    }
}
