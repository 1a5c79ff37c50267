/*
 * Inventory header with a reference, an optional number, a user name and id, device and warehouse
 * ids, start and confirm dates, and its tRA_InventoryItem lines. The constructor starts that
 * collection empty. It also refers to the site, a tRA_SetUser, a tRA_SetSubj and a
 * tRA_RefPosDevice.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_Inventory
    {
        public tRA_Inventory()
        {
            this.tRA_InventoryItem = new HashSet<tRA_InventoryItem>();
        }
    
        public int inventory_id { get; set; }
        public System.Guid inventory_uid { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
        public string inventory_ref { get; set; }
        public Nullable<int> inventory_number { get; set; }
        /// <summary>
        /// user_name is stored beside the nullable user_id, so a name can remain on the row when no
        /// id is set. Changing the tRA_SetUser reference updates neither field.
        /// </summary>
        public string user_name { get; set; }
        public Nullable<int> user_id { get; set; }
        public Nullable<int> device_id { get; set; }
        public Nullable<int> warehouse_id { get; set; }
        /// <summary>
        /// Both dates are nullable, so a row can exist before either is known. Code that sorts or
        /// filters by them must decide where nulls belong.
        /// </summary>
        public Nullable<System.DateTime> inventory_date_start { get; set; }
        public Nullable<System.DateTime> inventory_date_confirm { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetUser tRA_SetUser { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
        public virtual ICollection<tRA_InventoryItem> tRA_InventoryItem { get; set; }
    }
}
