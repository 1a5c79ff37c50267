/*
 * Entity for one user of a site: login and display names, domain, oib, password and pin, role and
 * access flags as strings, creation, version and last-login times, codes and email, with a link to
 * its site and its tRA_Move rows.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetUser
    {
        /// <summary>
        /// Starts the tRA_Move collection empty so a new user can be given rows before saving.
        /// </summary>
        public tRA_SetUser()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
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
        public System.DateTime created_at { get; set; }
        public System.DateTime version_uts { get; set; }
        /// <summary>
        /// last_login is nullable, unlike created_at and version_uts, so a row can have no
        /// last-login time.
        /// </summary>
        public Nullable<System.DateTime> last_login { get; set; }
        public string is_root { get; set; }
        public string is_staff { get; set; }
        public string is_superuser { get; set; }
        public string has_xsite_access { get; set; }
        public string is_cloud { get; set; }
        public string code { get; set; }
        public Nullable<int> anUserID { get; set; }
        public string usersite_username { get; set; }
        public string email { get; set; }
        public string pin { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
    }
}
