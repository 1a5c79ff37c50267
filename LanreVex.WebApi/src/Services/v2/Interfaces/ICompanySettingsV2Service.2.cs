/*
 * Exposes company settings reads and one update. The two settings reads that take a CompanyData
 * and CompanySettingsParams can be fed from GetCompanyData and GetCompanySettingsParams.
 */
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ICompanySettingsV2Service
    {
        CompanySettingsParams GetCompanySettingsParams();
        CompanyData GetCompanyData();
        CompanyBasicDataSettings GetCompanyBasicDataSettings(CompanyData companyData, CompanySettingsParams settings);
        CompanyNoteSettings GetCompanyNoteSettings(CompanyData companyData);
        /// <summary>
        /// Returns a string rather than a bool or a DTO, so callers must interpret the text result.
        /// </summary>
        string Update(CompanySettingsDataUpdate dto);
    }
}
