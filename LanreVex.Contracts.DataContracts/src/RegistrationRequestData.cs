/*
 * Device registration request serialized by Json.NET, with every property mapped through
 * JsonProperty to a snake_case key. It names the site and device code and sets flags for automatic
 * opening of free or demo setups, demo deletion and multisite. It also gives the API version and
 * URL and describes the device build in the build_* group.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class RegistrationRequestData
    {
        /// <summary>
        /// The PropertyName, not the C# name, is the wire key. A C# property can be renamed freely,
        /// but changing a PropertyName changes what the server receives.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "site_identifier")]
        public string Identifier { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "device_code")]
        public string DeviceCode { get; set; }

        /// <summary>
        /// These flags are plain bools, so a flag left unset goes out as false rather than being
        /// omitted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "auto_open_free")]
        public bool AutoOpenFree { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "auto_open_demo")]
        public bool AutoOpenDemo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "delete_demo")]
        public bool DeleteDemo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "multisite")]
        public bool Multisite { get; set; }

        /// <summary>
        /// RegistrationSettingsData reads values back under the same api_version and api_url keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "api_version")]
        public string ApiVersion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "api_url")]
        public string ApiUrl { get; set; }

        /// <summary>
        /// Every build_* value is a string, and unset ones are written as JSON null under
        /// Json.NET's default null handling.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "build_board")]
        public string BuildBoard { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_bootloader")]
        public string BuildBootloader { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_brand")]
        public string BuildBrand { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_cpu_abi")]
        public string BuildCpuAbi { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_device")]
        public string BuildDevice { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_display")]
        public string BuildDisplay { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_fingerprint")]
        public string BuildFingerprint { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_hardware")]
        public string BuildHardware { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_host")]
        public string BuildHost { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_id")]
        public string BuildId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_manufacturer")]
        public string BuildManufacturer { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_model")]
        public string BuildModel { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_os_version")]
        public string BuildOsVersion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_product")]
        public string BuildProduct { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_radio_version")]
        public string BuildRadioVersion { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_serial")]
        public string BuildSerial { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_user")]
        public string BuildUser { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_version_codename")]
        public string BuildVersionCodename { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_version_incremental")]
        public string BuildVersionIncremental { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "build_version_release")]
        public string BuildVersionRelease { get; set; }

        /// <summary>
        /// Even the SDK level is a string, so a numeric level must be turned into text before it is
        /// assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "build_version_sdk_int")]
        public string BuildVersionSdkInt { get; set; }

    }
}
