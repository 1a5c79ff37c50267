/*
 * Declares two service contracts, one for general company settings and one for fiscalization
 * settings. GetCompanySettingsParams and GetCompanyData produce the values that
 * GetCompanyBasicDataSettings, GetCompanyNoteSettings and the fiscalization GetBasic take, so
 * callers fetch them first. UpdateBasic takes the same CompanySettingsDataUpdate type as the
 * general Update.
 */
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using System.Threading.Tasks;
using CompanySettingsFiscalization = LanreVex.WebApi.Contracts.v2.CompanySettingsV2.CompanySettingsFiscalization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICompanySettingsV2Service
    {
        public CompanySettingsParams GetCompanySettingsParams();

        public CompanyData GetCompanyData();

        public CompanyBasicDataSettings GetCompanyBasicDataSettings(CompanyData companyData, CompanySettingsParams settings);

        public CompanyNoteSettings GetCompanyNoteSettings(CompanyData companyData);

        /// <summary>
        /// Returns a string, unlike the fiscalization Update and UpdateBasic, which return bool.
        /// </summary>
        public string Update(CompanySettingsDataUpdate dto);
    }

    public interface ICompanySettingsFiscalizationV2Service
    {
        public CompanySettingsFiscalization Get();

        public CompanySettingsBasicFiscalization GetBasic(CompanyData companyData, CompanySettingsParams settings);

        /// <summary>
        /// The only asynchronous member here; it takes the raw file bytes and the secret as
        /// separate arguments.
        /// </summary>
        public Task<CertificateResponse> UploadCertificate(byte[] file, string fileSecret);

        public bool Update(CompanySettingsFiscalization dto);

        public bool UpdateBasic(VpaSysParam sysParam, CompanySettingsParams settings, CompanySettingsDataUpdate dto);

        /// <summary>
        /// Both locale methods return void and take a DTO, so a caller sees their result only
        /// through the passed object or other state.
        /// </summary>
        public void GetFiscalizationSettingsHrLocale(CompanySettingsParams settings, CompanySettingsBasicFiscalization dto);

        public void GetFiscalizationSettingsRsLocale(CompanySettingsFiscalization dto);
    }
}
