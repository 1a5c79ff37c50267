/*
 * Describes one item type record identified by setItemType_id, the value
 * tRA_SetItem.setItemType_id refers to. The constructor starts the tRA_SetItem collection as an
 * empty HashSet.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetItemType
    {
        public tRA_SetItemType()
        {
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
        }
    
        public int setItemType_id { get; set; }
        public string setItemType_uid { get; set; }
        public string acSetOfItem { get; set; }
        public string acType { get; set; }
        public string acName { get; set; }
        /// <summary>
        /// version_uts is required, while system_version_uts may be null.
        /// </summary>
        public System.DateTime version_uts { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
    
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
    }
}
