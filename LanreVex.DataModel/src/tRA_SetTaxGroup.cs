/*
 * Describes one tax group of a site. It lists the tRA_SetTax records linked to it, along with the
 * items, move items and order items that reference it, and the constructor gives all four
 * collections an empty HashSet.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetTaxGroup
    {
        public tRA_SetTaxGroup()
        {
            this.tRA_MoveItem = new HashSet<tRA_MoveItem>();
            // This set and tRA_SetTax.tRA_SetTaxGroup are collections on both sides, so groups and
            // taxes link many-to-many in this model.
            this.tRA_SetTax = new HashSet<tRA_SetTax>();
            this.tRA_OrderItem = new HashSet<tRA_OrderItem>();
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
        }
    
        public int tax_group_id { get; set; }
        public string tax_group_uid { get; set; }
        public string tax_group_ref { get; set; }
        public int site_id { get; set; }
        public string is_active { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public string pantheon_code { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_MoveItem> tRA_MoveItem { get; set; }
        public virtual ICollection<tRA_SetTax> tRA_SetTax { get; set; }
        public virtual ICollection<tRA_OrderItem> tRA_OrderItem { get; set; }
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
    }
}
