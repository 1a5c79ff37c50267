/*
 * Calls the work-order item serial-number endpoints under ApiUrl + "/WorkOrderItemSerialNo", with
 * each method calling SetToken with the caller's token before its single request. The lookup reads
 * a list of PaWoExItemSerialNo from the body. The create and both delete methods post the whole
 * PaWoExItemSerialNo and return only whether the status code was a success, without reading the
 * body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderItemSerialNoClient: PantheonApiBaseClient, IPantheonApiWorkOrderItemSerialNoClient
    {
        public PantheonApiWorkOrderItemSerialNoClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaWoExItemSerialNo>> GetAsync(string token, string acKey, int anNo, string acType, string acSNWOType)
        {
            SetToken(token);

            // This one-string GetAsync is the inherited helper, not a recursive call to this
            // five-parameter method. For acKey "K", anNo 5, acType "A" and acSNWOType "B", the
            // path ends "/GetByAcKeyAndNoAndType/K/5/A/B".
            var response = await GetAsync(string.Format("{0}/WorkOrderItemSerialNo/GetByAcKeyAndNoAndType/{1}/{2}/{3}/{4}",
                ApiUrl, acKey, anNo, acType, acSNWOType));

            return await response.Content.ReadAsAsync<IEnumerable<PaWoExItemSerialNo>>();
        }

        public async Task<bool> CreateSerialNo(string token, PaWoExItemSerialNo data)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderItemSerialNo/AddWoExItemSerialNo", data);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteIssuedByAcKeyAndSerialNo(string token, PaWoExItemSerialNo data)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderItemSerialNo/DeleteIssuedByAcKeyAndSerialNo", data);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> DeleteAllIssuedByAcKey(string token, PaWoExItemSerialNo data)
        {
            SetToken(token);
            
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderItemSerialNo/DeleteAllIssuedByAcKey", data);

            return response.IsSuccessStatusCode;
        }
    }
}
