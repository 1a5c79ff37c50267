/*
 * Models the JSON of a registration result. RegistrationResultData pairs an error id and text with
 * a RegistrationSettingsData. That object holds site and device identity, API version, URL and
 * key, licence terms, company details and a nested RegistrationCompanyUnitData with the unit's
 * address and cadastral data. Json.NET maps attributed properties to the snake_case keys in their
 * JsonProperty. Value-type members without ? fall back to their defaults when a key is missing,
 * while nullable ones stay null.
 */
using Newtonsoft.Json;
using System;

namespace LanreVex.Contracts.DataContracts
{
    public class RegistrationResultData
    {
        /// <summary>
        /// ErrorId, ErrorText and Settings have no JsonProperty, so Json.NET matches them by their
        /// own names, case-insensitively when reading.
        /// </summary>
        public string ErrorId { get; set; }
        public string ErrorText { get; set; }

        public RegistrationSettingsData Settings { get; set; }
    }

    public class RegistrationCompanyUnitData
    {
        /// <summary>
        /// CompanyUnitId, and SiteId further down, also lack JsonProperty, so they bind only to
        /// keys named like the properties themselves. The snake_case uid keys fill CompanyUnitUid
        /// and SiteUid instead.
        /// </summary>
        public int CompanyUnitId { get; set; }

        [JsonProperty(PropertyName = "company_unit_uid")]
        public string CompanyUnitUid { get; set; }

        [JsonProperty(PropertyName = "town")]
        public string Town { get; set; }

        [JsonProperty(PropertyName = "working_hours")]
        public string WorkingHours { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "other_types_of_unit_desc")]
        public string OtherTypesOfUnitDesc { get; set; }

        /// <summary>
        /// Non-nullable bools such as is_active and has_pending_requests read as false when the key
        /// is absent.
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }

        [JsonProperty(PropertyName = "region")]
        public string Region { get; set; }

        [JsonProperty(PropertyName = "company_unit_ref")]
        public string CompanyUnitRef { get; set; }

        [JsonProperty(PropertyName = "street")]
        public string Street { get; set; }

        [JsonProperty(PropertyName = "has_pending_requests")]
        public bool HasPendingRequests { get; set; }

        [JsonProperty(PropertyName = "activation_uts")]
        public DateTimeOffset? ActivationUts { get; set; } // server send M/d/yyyy h:mm:ss tt

        [JsonProperty(PropertyName = "street_num")]
        public string StreetNum { get; set; }

        [JsonProperty(PropertyName = "zip_code")]
        public string ZipCode { get; set; }

        [JsonProperty(PropertyName = "ac_cadastral_number")]
        public string AcCadastralNumber { get; set; }

        [JsonProperty(PropertyName = "ac_building_number")]
        public string AcBuildingNumber { get; set; }

        [JsonProperty(PropertyName = "ac_building_section_number")]
        public string AcBuildingSectionNumber { get; set; }

        [JsonProperty(PropertyName = "ac_premise_type")]
        public string AcPremiseType { get; set; }
    }

    public class RegistrationSettingsData
    {
        public int SiteId { get; set; }

        [JsonProperty(PropertyName = "site_uid")]
        public string SiteUid { get; set; }

        [JsonProperty(PropertyName = "site_ref")]
        public string SiteRef { get; set; }

        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        [JsonProperty(PropertyName = "device_uid")]
        public string DeviceUid { get; set; }

        /// <summary>
        /// The device_code key lands in Password; RegistrationRequestData sends the same key as
        /// DeviceCode.
        /// </summary>
        [JsonProperty(PropertyName = "device_code")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "device_number")]
        public int DeviceNumber { get; set; }

        [JsonProperty(PropertyName = "api_version")]
        public string ApiVersion { get; set; }

        [JsonProperty(PropertyName = "api_url")]
        public string ApiUrl { get; set; }

        [JsonProperty(PropertyName = "api_key")]
        public string ApiKey { get; set; }

        [JsonProperty(PropertyName = "is_master_device")]
        public bool IsMasterDevice { get; set; }

        [JsonProperty(PropertyName = "is_debug")]
        public bool IsDebug { get; set; }

        [JsonProperty(PropertyName = "license_type")]
        public string LicenseType { get; set; }

        /// <summary>
        /// Unlike the other timestamps here, LicenseDate is non-nullable, so a missing license_date
        /// leaves the default DateTimeOffset instead of null.
        /// </summary>
        [JsonProperty(PropertyName = "license_date")]
        public DateTimeOffset LicenseDate { get; set; } // server send 9 Sep 2017 00:00:00

        /// <summary>
        /// Nullable, so an absent monthly invoice count stays null rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "license_invoice_monthly_count")]
        public int? LicenseInvoiceMonthlyCount { get; set; }

        [JsonProperty(PropertyName = "license_cloud")]
        public bool LicenseCloud { get; set; }

        [JsonProperty(PropertyName = "activation_uts")]
        public DateTimeOffset? ActivationUts { get; set; } // server send M/d/yyyy h:mm:ss tt

        /// <summary>
        /// Nested company unit object, deserialized into RegistrationCompanyUnitData and null when
        /// the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "company_unit")]
        public RegistrationCompanyUnitData CompanyUnit { get; set; }

        [JsonProperty(PropertyName = "has_certificate")]
        public bool HasCertificate { get; set; } //server sends this as string T and spaces

        /// <summary>
        /// The company_* keys match the property names of SiteSyncData, where company_vat is also a
        /// bool.
        /// </summary>
        [JsonProperty(PropertyName = "company_name")]
        public string CompanyName { get; set; }
        [JsonProperty(PropertyName = "company_address")]
        public string CompanyAddress { get; set; }
        [JsonProperty(PropertyName = "company_mb")]
        public string CompanyMb { get; set; }
        [JsonProperty(PropertyName = "company_vat")]
        public bool CompanyVat { get; set; } //server sends this as string T and spaces

        [JsonProperty(PropertyName = "company_r1r2")]
        public string CompanyR1r2 { get; set; }

        [JsonProperty(PropertyName = "expiry_date")]
        public DateTimeOffset? ExpiryDate { get; set; } // server send M/d/yyyy h:mm:ss tt

        [JsonProperty(PropertyName = "company_email")]
        public string CompanyEmail { get; set; }

        /// <summary>
        /// Nullable, so a missing key stays distinguishable from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "is_multisite_install")]
        public bool? IsMultisiteInstall { get; set; } //server sends this as string T and spaces

        [JsonProperty(PropertyName = "site_prefix")]
        public string SitePrefix { get; set; }


    }
}
