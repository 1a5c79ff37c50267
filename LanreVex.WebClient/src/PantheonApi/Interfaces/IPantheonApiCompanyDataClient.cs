/*
 * Declares the asynchronous calls for company settings, licence, certificate, currency rate and
 * version details, and for reading and updating password and MFA system parameters. Each takes a
 * token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCompanyDataClient
    {
        Task<CompanySettings> GetCurrentCompanySettingsAsync(string token);
        Task<bool> UpdateCompanySettingsAsync(string token, CompanySettings company);
        Task<LicenceInfo> GetLicenceInfoAsync(string token, string domainName);
        Task<CertificateData> GetCertificateInfoAsync(string token);
        /// <summary>
        /// The rate comes back as a nullable decimal, so callers must handle a null result.
        /// </summary>
        Task<decimal?> GetCurrencyExchangeRate(string token, string currency);
        Task<PaasVersionModel> GetPaasInfo(string token);
        Task<PasswordSysParamFields> PasswordSysParamFields(string token);
        Task<MFASysParamSysFields> MFASysParamSysFields(string token);
        Task<bool> UpdatePasswordSysParamFields(string token, PasswordSysParamFields fields);
        Task<bool> UpdateMFASysParamFields(string token, MFASysParamSysFields fields);
        Task<bool> UpdatePasswordEntropy(string token, int passwordEntropy);
        Task<bool> KillPaas(string token);
    }
}
