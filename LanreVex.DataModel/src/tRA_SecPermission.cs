/*
 * Defines one permission by name and description and lists the tRA_UserGroup records that hold it,
 * starting that set empty so groups can be added at once. is_cloud_only is stored as text.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_SecPermission
    {
        public tRA_SecPermission()
        {
            this.tRA_UserGroup = new HashSet<tRA_UserGroup>();
        }
    
        public int permission_id { get; set; }
        public string permission_uid { get; set; }
        public string permission_name { get; set; }
        public string description { get; set; }
        public System.DateTime version_uts { get; set; }
        public string is_cloud_only { get; set; }
    
        public virtual ICollection<tRA_UserGroup> tRA_UserGroup { get; set; }
    }
}
