/*
 * Entity for one device of a site: number, password and description, license and API settings,
 * activation and activity tracking, time zone, certificate and role flags, a long set of build_
 * strings, expiry and device type, with links to its company unit, site and tRA_Move rows.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_RefPosDevice
    {
        /// <summary>
        /// Starts the tRA_Move collection empty so a new device can be given rows before saving.
        /// </summary>
        public tRA_RefPosDevice()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
        }
    
        public int device_id { get; set; }
        public string device_uid { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// device_number and company_unit_id are non-nullable ints, so a new instance reads 0 for
        /// both until set; in tRA_Move, by contrast, the device and unit ids may be null.
        /// </summary>
        public int device_number { get; set; }
        public int company_unit_id { get; set; }
        public string password { get; set; }
        public string description { get; set; }
        public string license_type { get; set; }
        /// <summary>
        /// license_date is non-nullable and reads DateTime.MinValue until set, while the
        /// activation, deactivation, activity and expiry times are nullable.
        /// </summary>
        public System.DateTime license_date { get; set; }
        public string license_cloud { get; set; }
        /// <summary>
        /// Nullable count: null is distinct from zero and needs its own handling.
        /// </summary>
        public Nullable<int> license_invoice_monthly_count { get; set; }
        public string api_version { get; set; }
        public string api_url { get; set; }
        public string api_key { get; set; }
        public string public_key { get; set; }
        public string is_activated { get; set; }
        public Nullable<System.DateTime> activation_uts { get; set; }
        public Nullable<System.DateTime> deactivation_uts { get; set; }
        public string last_ip_address { get; set; }
        public Nullable<System.DateTime> last_activity_uts { get; set; }
        public string last_activity_status { get; set; }
        public string last_activity_path { get; set; }
        /// <summary>
        /// Two time-zone fields sit side by side, tz as a nullable int and timezone as a string,
        /// and nothing here keeps them in step.
        /// </summary>
        public Nullable<int> tz { get; set; }
        public string is_fiskal_cert_dl_enabled { get; set; }
        public string is_fiskal_cert_downloaded { get; set; }
        public string is_master_device { get; set; }
        public string is_debug { get; set; }
        public string is_multisite_install { get; set; }
        public string timezone { get; set; }
        public string approved_backup_filename { get; set; }
        /// <summary>
        /// Every build_ field is a plain string, including build_version_sdk_int, so any numeric
        /// comparison needs parsing first.
        /// </summary>
        public string build_board { get; set; }
        public string build_bootloader { get; set; }
        public string build_brand { get; set; }
        public string build_cpu_abi { get; set; }
        public string build_device { get; set; }
        public string build_display { get; set; }
        public string build_fingerprint { get; set; }
        public string build_hardware { get; set; }
        public string build_host { get; set; }
        public string build_id { get; set; }
        public string build_manufacturer { get; set; }
        public string build_model { get; set; }
        public string build_os_version { get; set; }
        public string build_product { get; set; }
        public string build_radio_version { get; set; }
        public string build_serial { get; set; }
        public string build_user { get; set; }
        public string build_version_codename { get; set; }
        public string build_version_incremental { get; set; }
        public string build_version_release { get; set; }
        public string build_version_sdk_int { get; set; }
        public System.DateTime version_uts { get; set; }
        public Nullable<System.DateTime> expiry_date { get; set; }
        public string is_enabled { get; set; }
        /// <summary>
        /// DeviceTypeId is a non-nullable int and reads 0 on a new instance.
        /// </summary>
        public int DeviceTypeId { get; set; }
        public string is_products_per_device { get; set; }
    
        public virtual tRA_CompanyUnit tRA_CompanyUnit { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
    }
}
