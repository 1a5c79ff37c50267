/*
 * Maps one license row of the table named in the attribute: serial number, site, user, quantity,
 * type, dates, key, and enabled, blocked and change flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.MasterModels
{
    [Table("tRA_MasterParamSys")]
    public partial class TRaMasterParamSys
    {
        public int license_id { get; set; }

        public string serial_number { get; set; }

        /// <summary>
        /// SiteParamManager filters on this site id.
        /// </summary>
        public int site_id { get; set; }

        public string reg_user { get; set; }

        public int quantity { get; set; }

        public string type { get; set; }

        public DateTime date { get; set; }

        public DateTime expiration_date { get; set; }

        public string license_key { get; set; }

        /// <summary>
        /// Stored as text; SiteParamManager keeps only rows where it equals "Y".
        /// </summary>
        public string is_enabled { get; set; }

        public int change_type { get; set; }

        public string is_blocked { get; set; }
    }
}
