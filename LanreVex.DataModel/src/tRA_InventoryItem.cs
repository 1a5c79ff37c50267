/*
 * One inventory line: product and measure names as text, plus stock quantity, quantity, surplus
 * and deficit as nullable decimals. It refers to its inventory, a tRA_SetItem and a tRA_Stock row.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_InventoryItem
    {
        public int inventory_item_id { get; set; }
        public System.Guid inventory_item_uid { get; set; }
        public int site_id { get; set; }
        public Nullable<int> inventory_id { get; set; }
        public Nullable<int> product_id { get; set; }
        public Nullable<int> warehouse_item_id { get; set; }
        public System.DateTime version_uts { get; set; }
        public string product_name { get; set; }
        public string measure_name { get; set; }
        /// <summary>
        /// The four amounts are independent auto-properties. Setting quantity does not recompute
        /// surplus or deficit, and each can be null, which differs from 0.
        /// </summary>
        public Nullable<decimal> quantity_stock { get; set; }
        public Nullable<decimal> quantity { get; set; }
        public Nullable<decimal> surplus { get; set; }
        public Nullable<decimal> deficit { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_Inventory tRA_Inventory { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
        public virtual tRA_Stock tRA_Stock { get; set; }
    }
}
