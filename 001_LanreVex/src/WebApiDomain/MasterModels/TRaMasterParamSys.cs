/*
 * Maps rows of the tRA_MasterParamSys table to license records holding serial number, site,
 * registering user, quantity, type, issue and expiry dates, key and status flags.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.MasterModels {

    [Table("tRA_MasterParamSys")]
    public class TRaMasterParamSys {

        /// <summary>
        /// Property names match the table's snake_case columns, so no per-property column mapping
        /// is declared.
        /// </summary>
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
        /// Both flags are strings rather than bools, so callers compare text values.
        /// </summary>
        public string is_enabled { get; set; }
        public int change_type { get; set; }
        public string is_blocked { get; set; }
    }
}
