/*
 * Three report row types, each keyed by site id, identifier and domain name: license and sync
 * state, database size, and Android app version with last sync.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class ReportLicenseData {
        public Int32 site_id { get; set; }
        public String identifier { get; set; }
        public String domain_name { get; set; }
        public String serial_number { get; set; }
        public String reg_user { get; set; }
        public Int32? quantity { get; set; }
        public String type { get; set; }
        public DateTime? date { get; set; }
        /// <summary>
        /// is_blocked is a string rather than a bool, so it holds whatever text the source
        /// supplies.
        /// </summary>
        public String is_blocked { get; set; }
        public String password { get; set; }
        public DateTime? last_sync { get; set; }
        public String http_status { get; set; }
        public Int32? version_code { get; set; }
        /// <summary>
        /// The sys_ fields repeat reg_user, quantity and type as a second set; the class neither
        /// compares nor merges them.
        /// </summary>
        public String sys_reg_user { get; set; }
        public Int32? sys_quantity { get; set; }
        public String sys_type { get; set; }
        public DateTime? last_activity_time { get; set; }
        public String last_activity_status { get; set; }
        public String last_activity_path { get; set; }
        public Int32? status { get; set; }

    }

    public class ReportDatabaseSizeData {
        public Int32 site_id { get; set; }
        public String identifier { get; set; }
        public String domain_name { get; set; }
        public Int32 database_size { get; set; }
    }

    public class ReportAndroidAppVersionsData {
        public Int32 site_id { get; set; }
        public String identifier { get; set; }
        public String domain_name { get; set; }
        /// <summary>
        /// Here version_code and last_sync are non-nullable, unlike in ReportLicenseData, so
        /// missing values read as 0 or DateTime.MinValue.
        /// </summary>
        public Int32 version_code { get; set; }
        public DateTime last_sync { get; set; }
    }

}
