/*
 * Reads, saves and deletes named settings and fetches printer, POS and default values, each call
 * first storing the caller's token on the instance. Names, document types and ids go into the path
 * unescaped. Saves and the filtered list are POSTed as JSON through SendAsync, where a 401 throws
 * but a 403 comes back as a response; the reads use the GetAsync wrappers.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSettingsClient : PantheonApiBaseClient, IPantheonApiSettingsClient
    {
        public PantheonApiSettingsClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {

        }

        public async Task<IEnumerable<SELTATIXSetting>> GetSettingsByNameAsync(string token, string name)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Settings/settingsByName/{name}");
            return await response.Content.ReadAsAsync<IEnumerable<SELTATIXSetting>>();
        }

        public async Task<PagedResult<SELTATIXSetting>> GetSettingsListAsync(string token, List<SettingsFilterModel> filter)
        {
            SetToken(token);
            // The whole filter list is the body; the result is read as one page of settings.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/Settings/Filter", filter);
            return await response.Content.ReadAsAsync<PagedResult<SELTATIXSetting>>();
        }

        public async Task<SELTATIXSetting> SaveSettingAsync(string token, SELTATIXSetting setting)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/Settings", setting);
            return await response.Content.ReadAsAsync<SELTATIXSetting>();
        }

        public async Task<SELTATIXSetting> SaveSettingListAsync(string token, List<SELTATIXSetting> settings)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/Settings/List", settings);
            // A list is sent, but the body is read as a single SELTATIXSetting.
            return await response.Content.ReadAsAsync<SELTATIXSetting>();
        }

        public async Task<SELTATIXSetting> DeleteSettingByNameAsync(string token, string name)
        {
            SetToken(token);
            // Unlike the other calls, this uses HttpClient's own DeleteAsync rather than a wrapper
            // defined in the base client.
            var response = await DeleteAsync($"{ApiUrl}/Settings/{name}");
            return await response.Content.ReadAsAsync<SELTATIXSetting>();
        }

        public async Task<bool> CreateDefaultSettings(string token, int deviceId)
        {
            SetToken(token);
            // True is returned only when the server sends back a success status; 401 and 403
            // throw.
            var response = await GetAsync($"{ApiUrl}/Settings/DefaultDeviceSettings/{deviceId}");
            // The body is never read; a 404 or 500 simply gives false.
            return response.IsSuccessStatusCode;
        }

        public async Task<List<string>> GetPrinterSettings(string token, CashRegisterDevice device)
        {
            SetToken(token);
            // Whatever PropertyHelper.GenerateProperties returns is appended straight after the
            // route, with no separator added here.
            var response = await GetAsync($"{ApiUrl}/Settings/GetPrinterSettings" + PropertyHelper.GenerateProperties(device));
            return await response.Content.ReadAsAsync<List<string>>();
        }

        public async Task<string> GetIdentNo(string token, GetIdentNo request)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Settings/GetIdentNo" + PropertyHelper.GenerateProperties(request));
            // The body is returned as raw text, not deserialized, so any quotes or formatting in
            // it are kept.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<PosSetting> GetPosSettings(string token, string docType, string setting)
        {
            SetToken(token);
            // Both segments are placed unescaped, e.g. docType "IR" and setting "Printer" give
            // ".../GetPosSettings/IR/Printer".
            var response = await GetAsync($"{ApiUrl}/Settings/GetPosSettings/{docType}/{setting}");
            return await response.Content.ReadAsAsync<PosSetting>();
        }

        public async Task<Defaults> GetDefaults(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Settings/GetDefaults");
            return await response.Content.ReadAsAsync<Defaults>();
        }
    }
}
