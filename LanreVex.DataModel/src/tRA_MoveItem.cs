/*
 * Holds one line of a move: the product, its tax group, the quantity and a set of original and
 * final prices. It is linked back to the move by invoice_id and out to order lines through a link
 * collection.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_MoveItem
    {
        /// <summary>
        /// Starts tRA_LinkMoveItemOrderItem as an empty set so links can be added without a null
        /// check. tRA_OrderItem carries a collection of the same link type.
        /// </summary>
        public tRA_MoveItem()
        {
            this.tRA_LinkMoveItemOrderItem = new HashSet<tRA_LinkMoveItemOrderItem>();
        }
    
        public int invoice_item_id { get; set; }
        public string invoice_item_uid { get; set; }
        public int site_id { get; set; }
        public int invoice_id { get; set; }
        public int product_id { get; set; }
        public int tax_group_id { get; set; }
        public string product_name { get; set; }
        public float quantity { get; set; }
        public float original_price { get; set; }
        public float original_price_fee { get; set; }
        public float original_price_with_tax { get; set; }
        public Nullable<float> original_price_commission { get; set; }
        public float price { get; set; }
        public float price_with_tax { get; set; }
        public float discount_factor { get; set; }
        public System.DateTime version_uts { get; set; }
        /// <summary>
        /// tax_factor is text even though the prices beside it are numeric, so arithmetic on it
        /// needs a parse first.
        /// </summary>
        public string tax_factor { get; set; }
        public string measure_ref { get; set; }
        /// <summary>
        /// anPrice and total_price_with_tax are decimal while the other prices are float, so mixing
        /// them needs an explicit cast.
        /// </summary>
        public Nullable<decimal> anPrice { get; set; }
        public decimal total_price_with_tax { get; set; }
        public string acNote { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Move tRA_Move { get; set; }
        public virtual tRA_SetTaxGroup tRA_SetTaxGroup { get; set; }
        public virtual ICollection<tRA_LinkMoveItemOrderItem> tRA_LinkMoveItemOrderItem { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
    }
}
