/*
 * Certificate registration shapes: a request naming device and site uids, and a result carrying an
 * error id and text or settings with file name, password and certificate.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class RegistrationCertificateData
    {
        public string DeviceUid { get; set; }
        public string SiteUid { get; set; }
    }

    public class RegistrationCertificateSettingsData
    {
        public string FileName { get; set; } //data.xcert.custom_filenames

        public string Password { get; set; }

        /// <summary>
        /// Base64 text that must be decoded to bytes before the certificate is loaded.
        /// </summary>
        public string CertificateBase64 { get; set; }

    }

    public class RegistrationCertificateResultData
    {
        public string ErrorId { get; set; }
        public string ErrorText { get; set; }

        public RegistrationCertificateSettingsData Settings { get; set; }

        
    }

}
