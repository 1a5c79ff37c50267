/*
 * Records the stock quantity of one item in a warehouse for a site, optionally tied to a device.
 * It also lists the tRA_InventoryItem records linked to it, and the constructor starts that
 * collection empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_Stock
    {
        public tRA_Stock()
        {
            this.tRA_InventoryItem = new HashSet<tRA_InventoryItem>();
        }
    
        public int warehouse_item_id { get; set; }
        public string warehouse_item_uid { get; set; }
        public int site_id { get; set; }
        public int warehouse_id { get; set; }
        public int product_id { get; set; }
        /// <summary>
        /// quantity is a float, so fractional amounts are kept, and nothing here prevents negative
        /// values.
        /// </summary>
        public float quantity { get; set; }
        public System.DateTime version_uts { get; set; }
        /// <summary>
        /// device_id is nullable, so a stock row need not belong to any device.
        /// </summary>
        public Nullable<int> device_id { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
        public virtual ICollection<tRA_InventoryItem> tRA_InventoryItem { get; set; }
    }
}
