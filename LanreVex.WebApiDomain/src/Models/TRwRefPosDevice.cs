/*
 * Maps to table tRW_RefPosDevice and describes one registered device: identifiers and number,
 * license terms, API endpoint and keys, activation times, last activity and a block of Build*
 * strings. Yes/no states such as IsActivated, IsEnabled and IsMasterDevice are strings, not
 * booleans. Each device carries a DeviceTypeId that links it to a TRwRefPosDeviceType, and an
 * AcDocType that links it to a TPaSetDocType.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    [Table("tRW_RefPosDevice")]
    public partial class TRwRefPosDevice
    {
        public string AcDocType { get; set; }
        public int DeviceId { get; set; }
        public string DeviceUid { get; set; }
        public int DeviceNumber { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        public string LicenseType { get; set; }
        public DateTime LicenseDate { get; set; }
        public string LicenseCloud { get; set; }
        /// <summary>
        /// Nullable, so an absent monthly count stays distinct from zero.
        /// </summary>
        public int? LicenseInvoiceMonthlyCount { get; set; }
        public string ApiVersion { get; set; }
        public string ApiUrl { get; set; }
        public string ApiKey { get; set; }
        public string PublicKey { get; set; }
        public string IsActivated { get; set; }
        /// <summary>
        /// Both nullable, so either moment may be absent.
        /// </summary>
        public DateTime? ActivationUts { get; set; }
        public DateTime? DeactivationUts { get; set; }
        public string LastIpAddress { get; set; }
        public DateTime? LastActivityUts { get; set; }
        public string LastActivityStatus { get; set; }
        public string LastActivityPath { get; set; }
        /// <summary>
        /// Tz is an optional integer and Timezone below is a separate string; nothing here keeps
        /// the two in step.
        /// </summary>
        public int? Tz { get; set; }
        public string IsFiskalCertDlEnabled { get; set; }
        public string IsFiskalCertDownloaded { get; set; }
        public string IsMasterDevice { get; set; }
        public string IsDebug { get; set; }
        public string IsMultisiteInstall { get; set; }
        public string Timezone { get; set; }
        public string ApprovedBackupFilename { get; set; }
        public string BuildBoard { get; set; }
        public string BuildBootloader { get; set; }
        public string BuildBrand { get; set; }
        public string BuildCpuAbi { get; set; }
        public string BuildDevice { get; set; }
        public string BuildDisplay { get; set; }
        public string BuildFingerprint { get; set; }
        public string BuildHardware { get; set; }
        public string BuildHost { get; set; }
        public string BuildId { get; set; }
        public string BuildManufacturer { get; set; }
        public string BuildModel { get; set; }
        public string BuildOsVersion { get; set; }
        public string BuildProduct { get; set; }
        public string BuildRadioVersion { get; set; }
        public string BuildSerial { get; set; }
        public string BuildUser { get; set; }
        public string BuildVersionCodename { get; set; }
        public string BuildVersionIncremental { get; set; }
        public string BuildVersionRelease { get; set; }
        public string BuildVersionSdkInt { get; set; }
        /// <summary>
        /// VersionUts and LicenseDate are the only non-nullable timestamps, so every row must carry
        /// both.
        /// </summary>
        public DateTime VersionUts { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string IsEnabled { get; set; }
        /// <summary>
        /// Non-nullable, so every device row needs a device type and the relationship is required.
        /// </summary>
        public int DeviceTypeId { get; set; }
        public string IsProductsPerDevice { get; set; }

        /// <summary>
        /// ForeignKey ties this navigation to DeviceTypeId; the inverse side is the device
        /// collection on TRwRefPosDeviceType.
        /// </summary>
        [ForeignKey("DeviceTypeId")]
        public TRwRefPosDeviceType TRwRefPosDeviceType { get; set; }
        /// <summary>
        /// AcDocType is a string and may be null, which makes this link optional.
        /// </summary>
        [ForeignKey("AcDocType")]
        public TPaSetDocType TPaSetDocType { get; set; }
    }
}
