/*
 * Covers reading, updating and certificate upload for company fiscalization settings, in a full
 * form and a basic form. The basic read and update take the company data, the settings params and,
 * for the update, a VpaSysParam. The two locale calls return void, so any output they produce can
 * only reach callers through the objects passed in.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICompanySettingsFiscalizationV2Service
    {
        CompanySettingsFiscalization Get();
        CompanySettingsBasicFiscalization GetBasic(CompanyData companyData, CompanySettingsParams settings);
        /// <summary>
        /// The certificate arrives as raw bytes with a separate secret string, and the call is
        /// awaited.
        /// </summary>
        Task<CertificateResponse> UploadCertificate(byte[] file, string fileSecret);
        bool Update(CompanySettingsFiscalization dto);
        bool UpdateBasic(VpaSysParam sysParam, CompanySettingsParams settings, CompanySettingsDataUpdate dto);
        void GetFiscalizationSettingsHrLocale(CompanySettingsParams settings, CompanySettingsBasicFiscalization dto);
        void GetFiscalizationSettingsRsLocale(CompanySettingsFiscalization dto);
    }
}
