/*
 * POS device calls: most methods store the given token and send one request under RefPosDevice,
 * reading the body as a device, a list, a page or a flag. Reads, deactivation and status changes
 * go as GET through the GetAsync wrappers, so 401 and 403 throw; the device list, last activity
 * and company unit change are POSTed, where a 403 comes back as a body to read.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiRefPosDeviceClient : PantheonApiBaseClient, IPantheonApiRefPosDeviceClient
    {
        public PantheonApiRefPosDeviceClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<List<PaRefPosDevice>> GetAsync(string token, int siteId, bool enabled)
        {
            SetToken(token);
            // Values are formatted into the path as they are: siteId 3 and enabled true give
            // ".../RefPosDevice/3/True", since a bool prints as True or False.
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/{siteId}/{enabled}");
            return await response.Content.ReadAsAsync<List<PaRefPosDevice>>();
        }

        /// <summary>
        /// This method and the next two set no token, so they send whatever token the instance
        /// holds from an earlier call, or none if SetToken was never called.
        /// </summary>
        public async Task<bool?> HasActiveDevicesAsync(int siteId, string type)
        {
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/HasActiveDevices/{siteId}/{type}");
            // The bool read here is widened to bool?, so this method never yields null itself.
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PaRefPosDevice> GetMasterDeviceByType(int siteId, string type)
        {
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/MasterDeviceByType/{siteId}/{type}");
            return await response.Content.ReadAsAsync<PaRefPosDevice>();
        }

        public async Task<List<PaRefPosDevice>> GetAvailableDevicesAsync()
        {
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/AvailableDevices");
            return await response.Content.ReadAsAsync<List<PaRefPosDevice>>();
        }

        public async Task<PaRefPosDevice> DeactivateDevice(string token, string deviceUid)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/DeactivateDevice/{deviceUid}");
            return await response.Content.ReadAsAsync<PaRefPosDevice>();
        }

        public async Task<bool?> SaveLastActivity(string token, PaRefPosDeviceLastActivity data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/RefPosDevice/SaveLastActivity", data);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PagedResult<PosDevice>> GetAllDevicesAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync<PagedRequest>($"{ApiUrl}/RefPosDevice/DeviceList", data);
            return await response.Content.ReadAsAsync<PagedResult<PosDevice>>();
        }

        public async Task<PosDevice> GetDeviceById(string token, int deviceId)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/DeviceId/{deviceId}");
            return await response.Content.ReadAsAsync<PosDevice>();
        }

        public async Task<bool> ChangeActiveStatus(string token, int deviceId, bool isActive)
        {
            SetToken(token);
            // The URL differs from GetDeviceById's only by the trailing True or False segment.
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/DeviceId/{deviceId}/{isActive}");
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<CashRegisterDevice> GetDeviceByDocType(string token, string docType)
        {
            SetToken(token);
            // docType goes into the query string unescaped, so characters such as & or # in it
            // change the query.
            var response = await GetAsync($"{ApiUrl}/RefPosDevice/DeviceByDocType?docType={docType}");
            return await response.Content.ReadAsAsync<CashRegisterDevice>();
        }

        public async Task<bool> ChangeDeviceCompanyUnitId(string token, PosDevice device)
        {
            SetToken(token);
            // The whole device is posted as JSON, not only its id and company unit.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/RefPosDevice/ChangeDeviceCompanyUnit", device);
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
