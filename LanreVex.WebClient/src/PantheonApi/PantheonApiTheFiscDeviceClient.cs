/*
 * Wraps the FiscalDevice endpoints of the remote API as typed async calls to list, fetch, update,
 * create and delete devices. Each method first passes the caller's token to the inherited
 * SetToken. It then sends through an inherited HTTP helper to a URL built from ApiUrl and
 * deserializes the response body into the result type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTheFiscDeviceClient : PantheonApiBaseClient, IPantheonApiTheFiscDeviceClient
    {
        public PantheonApiTheFiscDeviceClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaFiscDevice>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/FiscalDevice/Get", data);

            return await response.Content.ReadAsAsync<PagedResult<PaFiscDevice>>();
        }

        public async Task<PaFiscDevice> GetByIdAsync(string token, int id)
        {
            SetToken(token);
            // With one argument this resolves to the inherited HTTP GET helper, because this
            // class's own GetAsync needs two arguments.
            var response = await GetAsync($"{ApiUrl}/FiscalDevice/{id}");

            return await response.Content.ReadAsAsync<PaFiscDevice>();
        }

        public async Task<PaFiscDevice> UpdateAsync(string token, PaFiscDevice paFiscDevice)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/FiscalDevice/Update", paFiscDevice);

            return await response.Content.ReadAsAsync<PaFiscDevice>();
        }

        public async Task<PaFiscDevice> CreateAsync(string token, PaFiscDevice paFiscDevice)
        {
            SetToken(token);
            // Creation is sent as PUT to the collection URL, while UpdateAsync uses POST to
            // /Update.
            var response = await PutAsJsonAsync($"{ApiUrl}/FiscalDevice", paFiscDevice);

            return await response.Content.ReadAsAsync<PaFiscDevice>();
        }

        public async Task<bool> DeleteAsync(string token, int id)
        {
            SetToken(token);
            // The base. prefix names the inherited HTTP delete next to this class's own
            // DeleteAsync, and the response body is read as the bool result.
            var response = await base.DeleteAsync($"{ApiUrl}/FiscalDevice/{id}");

            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
