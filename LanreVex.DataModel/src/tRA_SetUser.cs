/*
 * Describes one user account of a site: login names, display data, password and pin, role flags,
 * is_gdpr fields and timestamps. The constructor fills each of its nine collections with an empty
 * HashSet, covering moves, undo records, orders, inventories, groups, partner links and two sets
 * of other users.
 */
using LanreVex.DataModel.BusinessEntities;
using System;
using System.Collections.Generic;

namespace LanreVex.DataModel.BusinessEntities
{

    public class tRA_SetUser    {
        public tRA_SetUser()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_MoveUndo = new HashSet<tRA_MoveUndo>();
            // tRA_SetUser1 and tRA_SetUser2 both hold tRA_SetUser records, so users link to other
            // users through two separate sets.
            this.tRA_SetUser1 = new HashSet<tRA_SetUser>();
            this.tRA_SetUser2 = new HashSet<tRA_SetUser>();
            // This set and tRA_UserGroup.tRA_SetUser are collections on both sides, so users and
            // groups link many-to-many.
            this.tRA_UserGroup = new HashSet<tRA_UserGroup>();
            this.tRA_Order = new HashSet<tRA_Order>();
            this.tRA_Order1 = new HashSet<tRA_Order>();
            this.tRA_SetSubjUser = new HashSet<tRA_SetSubjUser>();
            this.tRA_Inventory = new HashSet<tRA_Inventory>();
        }
    
        public int user_id { get; set; }
        public string user_uid { get; set; }
        public int site_id { get; set; }
        public string user_name { get; set; }
        public string domain_name { get; set; }
        public string display_name { get; set; }
        public string oib { get; set; }
        public string password { get; set; }
        public string is_active { get; set; }
        /// <summary>
        /// created_at and version_uts are required, while last_login and gdpr_confirmation stay
        /// null until they are set.
        /// </summary>
        public System.DateTime created_at { get; set; }
        public DateTime version_uts { get; set; }
        public Nullable<System.DateTime> last_login { get; set; }
        /// <summary>
        /// Role flags such as is_root, is_staff and is_superuser are strings rather than bool.
        /// </summary>
        public string is_root { get; set; }
        public string is_staff { get; set; }
        public string is_superuser { get; set; }
        public string has_xsite_access { get; set; }
        public string is_cloud { get; set; }
        public string code { get; set; }
        /// <summary>
        /// anUserID is a nullable int kept apart from user_id.
        /// </summary>
        public Nullable<int> anUserID { get; set; }
        public string usersite_username { get; set; }
        public string email { get; set; }
        public string pin { get; set; }
        public string is_gdpr { get; set; }
        public Nullable<System.DateTime> gdpr_confirmation { get; set; }

        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual ICollection<tRA_MoveUndo> tRA_MoveUndo { get; set; }
        public virtual ICollection<tRA_SetUser> tRA_SetUser1 { get; set; }
        public virtual ICollection<tRA_SetUser> tRA_SetUser2 { get; set; }
        public virtual ICollection<tRA_UserGroup> tRA_UserGroup { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order1 { get; set; }
        public virtual ICollection<tRA_SetSubjUser> tRA_SetSubjUser { get; set; }
        public virtual ICollection<tRA_Inventory> tRA_Inventory { get; set; }
    }
}
