/*
 * Describes one measure record of a site with a name, unit, float quantity and codes. It lists the
 * tRA_SetItem and tRA_SetProdSt records that refer to it by measure_id, and the constructor starts
 * both collections empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetUM
    {
        public tRA_SetUM()
        {
            this.tRA_SetProdSt = new HashSet<tRA_SetProdSt>();
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
        }
    
        public int measure_id { get; set; }
        public string measure_uid { get; set; }
        public string measure_ref { get; set; }
        public int site_id { get; set; }
        public string name { get; set; }
        public string unit { get; set; }
        /// <summary>
        /// quantity is a float with no range check here, so zero or negative values are not
        /// rejected by this class.
        /// </summary>
        public float quantity { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public string pantheon_code { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_SetProdSt> tRA_SetProdSt { get; set; }
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
    }
}
