/*
 * Wraps the company endpoints of the remote API: it reads company settings, licence, certificate
 * expiry, exchange rates and version details, and posts updates to company, password and
 * multi-factor settings. Every method first passes the caller's token to SetToken and then builds
 * its URL by appending a "/Company/..." path to ApiUrl; both come from PantheonApiBaseClient. Read
 * methods turn the response body into the requested contract type without checking the status
 * code. Update methods report only whether the status code was a success.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCompanyDataClient : PantheonApiBaseClient, IPantheonApiCompanyDataClient
    {
        /// <summary>
        /// The URL provider is only passed on to the base constructor, and this class declares no
        /// fields of its own.
        /// </summary>
        public PantheonApiCompanyDataClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {

        }

        public async Task<CompanySettings> GetCurrentCompanySettingsAsync(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/CurrentCompanySettings/");
            return await response.Content.ReadAsAsync<CompanySettings>();
        }
        /// <summary>
        /// A non-success status returns false instead of throwing, and the response body is
        /// ignored.
        /// </summary>
        public async Task<bool> UpdateCompanySettingsAsync(string token, CompanySettings company)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<CompanySettings>(ApiUrl + "/Company/UpdateCompanySettings", company);
            return response.IsSuccessStatusCode;
        }

        public async Task<LicenceInfo> GetLicenceInfoAsync(string token, string domainName)
        {
            SetToken(token);

            // The domain name is added to the path as given, so an empty string leaves the URL
            // ending in "/LicenceInfo/".
            var response = await GetAsync(ApiUrl + "/Company/LicenceInfo/" + domainName);
            return await response.Content.ReadAsAsync<LicenceInfo>();
        }

        public async Task<CertificateData> GetCertificateInfoAsync(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/CertificateExpiryInfo/");
            return await response.Content.ReadAsAsync<CertificateData>();
        }
        public async Task<decimal?> GetCurrencyExchangeRate(string token, string currency)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/GetCurrencyExchangeRate/" + currency);
            
            // The rate is read as a nullable decimal, so a null body yields null rather than zero.
            decimal? x = await response.Content.ReadAsAsync<decimal?>();

            return x;
        }

        public async Task<PaasVersionModel> GetPaasInfo(string token)
        {
            SetToken(token);
            // ConfigureAwait(false) lets the code after the GET continue without returning to the
            // captured synchronization context; the read that follows is awaited normally.
            HttpResponseMessage response = await GetAsync(ApiUrl + "/Company/PaasVersion/").ConfigureAwait(continueOnCapturedContext: false);
            return await response.Content.ReadAsAsync<PaasVersionModel>();
        }

        public async Task<PasswordSysParamFields> PasswordSysParamFields(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/PasswordSysParamFields/");
            return await response.Content.ReadAsAsync<PasswordSysParamFields>();
        }

        public async Task<MFASysParamSysFields> MFASysParamSysFields(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/MFASysParamSysFields/");
            return await response.Content.ReadAsAsync<MFASysParamSysFields>();
        }

        public async Task<bool> UpdatePasswordSysParamFields(string token, PasswordSysParamFields fields)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<PasswordSysParamFields>(ApiUrl + "/Company/UpdatePasswordSysParamFields", fields);
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> UpdateMFASysParamFields(string token, MFASysParamSysFields fields)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<MFASysParamSysFields>(ApiUrl + "/Company/UpdateMFASysParamSysFields", fields);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// The integer is sent as a bare JSON number, so an entropy of 60 is posted as the body 60.
        /// </summary>
        public async Task<bool> UpdatePasswordEntropy(string token, int passwordEntropy)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync<int>(ApiUrl + "/Company/UpdatePasswordEntropy/", passwordEntropy);
            return response.IsSuccessStatusCode;
        }
      
        /// <summary>
        /// This uses GET rather than POST, and the result is only the success flag of the status
        /// code.
        /// </summary>
        public async Task<bool> KillPaas(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Company/KillPaas");
            return response.IsSuccessStatusCode;
        }
    }
}
