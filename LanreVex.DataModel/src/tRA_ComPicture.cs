/*
 * A named picture with a path, owned by a site and referenced from tRA_SetPayMet and tRA_SetItem
 * rows. The constructor starts both collections as empty HashSets, so they can be filled without
 * null checks.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_ComPicture
    {
        public tRA_ComPicture()
        {
            this.tRA_SetPayMet = new HashSet<tRA_SetPayMet>();
            this.tRA_SetItem = new HashSet<tRA_SetItem>();
        }
    
        public int picture_id { get; set; }
        public string picture_uid { get; set; }
        public int site_id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_SetPayMet> tRA_SetPayMet { get; set; }
        public virtual ICollection<tRA_SetItem> tRA_SetItem { get; set; }
    }
}
