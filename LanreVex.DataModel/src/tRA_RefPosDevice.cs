/*
 * Describes one device: its place within a site and company unit, licence terms, API connection
 * settings, activation state, last recorded activity and a long block of build_ text fields.
 * Moves, orders, stock, inventories, configuration, resend logs, exchange packages, and
 * device-level item and category assignments all hang off it as collections. That makes a device
 * the hub from which its records can be reached.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public class tRA_RefPosDevice
    {
        /// <summary>
        /// Fills all ten collections with empty sets so a fresh device can take child records at
        /// once. The sets hold objects by reference, so one tRA_Move instance added twice counts
        /// once.
        /// </summary>
        public tRA_RefPosDevice()
        {
            this.tRA_Move = new HashSet<tRA_Move>();
            this.tRA_SetDocType = new HashSet<tRA_SetDocType>();
            this.tRA_Stock = new HashSet<tRA_Stock>();
            this.tRA_Order = new HashSet<tRA_Order>();
            this.tRA_ComConfiguration = new HashSet<tRA_ComConfiguration>();
            this.tRA_SetDeviceItem = new HashSet<tRA_SetDeviceItem>();
            this.tRA_LogApiMessageResend = new HashSet<tRA_LogApiMessageResend>();
            this.tRA_SetDeviceItemCateg = new HashSet<tRA_SetDeviceItemCateg>();
            this.tRA_Inventory = new HashSet<tRA_Inventory>();
            this.tRA_ExchangePackage = new HashSet<tRA_ExchangePackage>();
        }
    
        public int device_id { get; set; }
        public string device_uid { get; set; }
        public int site_id { get; set; }
        public int device_number { get; set; }
        public int company_unit_id { get; set; }
        public string password { get; set; }
        public string description { get; set; }
        public string license_type { get; set; }
        /// <summary>
        /// license_date is required and reads DateTime.MinValue if never set. expiry_date,
        /// activation_uts and deactivation_uts may be null.
        /// </summary>
        public System.DateTime license_date { get; set; }
        public string license_cloud { get; set; }
        public Nullable<int> license_invoice_monthly_count { get; set; }
        public string api_version { get; set; }
        public string api_url { get; set; }
        public string api_key { get; set; }
        public string public_key { get; set; }
        /// <summary>
        /// Flags such as is_activated, is_enabled and is_master_device are strings rather than
        /// bools, so checks on them compare text.
        /// </summary>
        public string is_activated { get; set; }
        public Nullable<System.DateTime> activation_uts { get; set; }
        public Nullable<System.DateTime> deactivation_uts { get; set; }
        public string last_ip_address { get; set; }
        public Nullable<System.DateTime> last_activity_uts { get; set; }
        public string last_activity_status { get; set; }
        public string last_activity_path { get; set; }
        /// <summary>
        /// tz is a nullable int and timezone is a string. Both are stored, and neither is derived
        /// from the other here.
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
        /// Every build_ field is a string, including build_version_sdk_int, so a numeric comparison
        /// on it needs a parse first.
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
        /// DeviceTypeId is a required int, so a device built with new reads 0 until it is set.
        /// tRA_RefPosDeviceType has a key of the same name.
        /// </summary>
        public int DeviceTypeId { get; set; }
        public string is_products_per_device { get; set; }
    
        public virtual tRA_CompanyUnit tRA_CompanyUnit { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move { get; set; }
        public virtual tRA_RefPosDeviceType tRA_RefPosDeviceType { get; set; }
        public virtual ICollection<tRA_SetDocType> tRA_SetDocType { get; set; }
        public virtual ICollection<tRA_Stock> tRA_Stock { get; set; }
        public virtual ICollection<tRA_Order> tRA_Order { get; set; }
        public virtual ICollection<tRA_ComConfiguration> tRA_ComConfiguration { get; set; }
        public virtual ICollection<tRA_SetDeviceItem> tRA_SetDeviceItem { get; set; }
        public virtual ICollection<tRA_LogApiMessageResend> tRA_LogApiMessageResend { get; set; }
        public virtual ICollection<tRA_SetDeviceItemCateg> tRA_SetDeviceItemCateg { get; set; }
        public virtual ICollection<tRA_Inventory> tRA_Inventory { get; set; }
        public virtual ICollection<tRA_ExchangePackage> tRA_ExchangePackage { get; set; }
    }
}
