/*
 * Describes one item category of a site, optionally tied to a product group by id. It lists the
 * tRA_SetItem and tRA_SetDeviceItemCateg records linked to it, and the constructor starts both
 * collections as empty HashSets.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetItemCateg
    {
        public tRA_SetItemCateg()
        {
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
            this.tRA_SetDeviceItemCateg = new HashSet<tRA_SetDeviceItemCateg>();
        }
    
        public int product_category_id { get; set; }
        public string product_category_uid { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// product_group_id is nullable and has no navigation property in this class.
        /// </summary>
        public Nullable<int> product_group_id { get; set; }
        public string name { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
        public virtual ICollection<tRA_SetDeviceItemCateg> tRA_SetDeviceItemCateg { get; set; }
    }
}
