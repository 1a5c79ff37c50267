/*
 * Calls the work-order serial-number endpoints under ApiUrl + "/WorkOrderSerialNo", with each
 * method calling SetToken with the caller's token before its one request. The lookup reads a list
 * of PaWoExSerialNo from the body. The update and both delete calls post the PaWoExSerialNo and
 * return only whether the status code indicated success.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderSerialNoClient: PantheonApiBaseClient, IPantheonApiWorkOrderSerialNoClient
    {
        public PantheonApiWorkOrderSerialNoClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaWoExSerialNo>> GetAsync(string token, string acKey, string acType, string acSNWOType)
        {
            SetToken(token);

            // Joins the three keys with slashes by plain concatenation and calls the inherited
            // one-argument GetAsync, not this four-parameter method. For acKey "K", acType "A" and
            // acSNWOType "B", the path ends "/GetByAcKeyAndTypeAndSNWOType/K/A/B".
            var response = await GetAsync(ApiUrl + "/WorkOrderSerialNo/GetByAcKeyAndTypeAndSNWOType/" + acKey + "/" + acType + "/" + acSNWOType);

            return await response.Content.ReadAsAsync<IEnumerable<PaWoExSerialNo>>();
        }

        public async Task<bool> WoExUpdateSerialNo(string token, PaWoExSerialNo serialNo)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderSerialNo/WoExUpdateSerialNo", serialNo);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteSerialNo(string token, PaWoExSerialNo serialNo)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderSerialNo/DeleteWoExSerialNo", serialNo);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteAllSerialNo(string token, PaWoExSerialNo serialNo)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderSerialNo/DeleteAllWoExSerialNo", serialNo);

            return response.IsSuccessStatusCode;
        }
        
    }
}
