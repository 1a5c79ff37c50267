/*
 * Plain data contract holding two settable strings: a file and its secret.
 */
namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2
{
    public class CompanySettingsFiscalizationCertificateUpload
    {
        public string File { get; set; }
        public string FileSecret { get; set; }
    }
}
