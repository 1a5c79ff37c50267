/*
 * License parameter row of a site with the same fields as tRA_MasterParamSys except is_blocked,
 * tied to one tRA_ComSite.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    
    public partial class tRA_ParamSys
    {
        public int license_id { get; set; }
        public string serial_number { get; set; }
        public int site_id { get; set; }
        public string reg_user { get; set; }
        public int quantity { get; set; }
        public string type { get; set; }
        /// <summary>
        /// date and expiration_date are non-nullable, so a new instance holds DateTime.MinValue in
        /// both until set.
        /// </summary>
        public System.DateTime date { get; set; }
        public System.DateTime expiration_date { get; set; }
        public string license_key { get; set; }
        public string is_enabled { get; set; }
        public int change_type { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
    }
}
