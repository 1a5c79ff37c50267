/*
 * Describes one user group of a site with names and a cloud-only flag. It links many-to-many to
 * tRA_SetUser and holds tRA_SecPermission records, and the constructor starts both collections
 * empty.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_UserGroup
    {
        public tRA_UserGroup()
        {
            this.tRA_SecPermission = new HashSet<tRA_SecPermission>();
            this.tRA_SetUser = new HashSet<tRA_SetUser>();
        }
    
        public int group_id { get; set; }
        public string group_uid { get; set; }
        public int site_id { get; set; }
        public string group_name { get; set; }
        public string display_name { get; set; }
        public System.DateTime version_uts { get; set; }
        /// <summary>
        /// is_cloud_only is a string rather than bool.
        /// </summary>
        public string is_cloud_only { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_SecPermission> tRA_SecPermission { get; set; }
        public virtual ICollection<tRA_SetUser> tRA_SetUser { get; set; }
    }
}
