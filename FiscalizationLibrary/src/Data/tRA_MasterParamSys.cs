/*
 * License parameter row in the master database: serial number, user, quantity, type, dates, key,
 * change type and enabled and blocked flags, tied to one tRA_MasterComSite.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    
    public partial class tRA_MasterParamSys
    {
        public int license_id { get; set; }
        public string serial_number { get; set; }
        public int site_id { get; set; }
        public string reg_user { get; set; }
        public int quantity { get; set; }
        public string type { get; set; }
        public System.DateTime date { get; set; }
        public System.DateTime expiration_date { get; set; }
        public string license_key { get; set; }
        /// <summary>
        /// is_enabled and is_blocked are strings, so test them against the stored values, not as
        /// bool.
        /// </summary>
        public string is_enabled { get; set; }
        public int change_type { get; set; }
        public string is_blocked { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
