/*
 * Calls the work-order operation registration endpoints under ApiUrl + "/WorkOrderRegOper". Every
 * method first calls SetToken with the caller's token, then sends a single request and reads the
 * body with ReadAsAsync into its declared return type. Most calls post a PaWoExRegOper, a scrap
 * record or a hold-up record. The workers list and the scrap and hold-up lists use GET, the last
 * two with the work ID as a path segment. This class keeps no state of its own beyond what
 * SetToken and ApiUrl hold in the base client.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderRegOperClient : PantheonApiBaseClient, IPantheonApiWorkOrderRegOperClient
    {
        public PantheonApiWorkOrderRegOperClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// The PagedRequest is posted as the body, so any paging values travel there rather than in
        /// the URL. The result is read as a plain list of PaWoExRegOper.
        /// </summary>
        public async Task<IEnumerable<PaWoExRegOper>> GetWoExRegOperItemsAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/GetWoExRegOperItems", data);
            return await response.Content.ReadAsAsync<IEnumerable<PaWoExRegOper>>();
        }

        /// <summary>
        /// Creating an operation event reads a WorkOrderReceiveDataResponse, unlike the confirm and
        /// delete calls below, which read a WorkOrderItemCreateResponse.
        /// </summary>
        public async Task<WorkOrderReceiveDataResponse> CreateWorkOperEventAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/CreateWorkOperEvent", data);
            return await response.Content.ReadAsAsync<WorkOrderReceiveDataResponse>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmOperWorkAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/ConfirmOperWork", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<WorkOrderItemCreateResponse> DeleteOperWorkAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/DeleteOperWork", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        /// <summary>
        /// This delete takes the parent PaWoExRegOper and reads a GenericResponse. The scrap and
        /// hold-up deletes further down take their own record types and read a
        /// WorkOrderItemCreateResponse.
        /// </summary>
        public async Task<GenericResponse> DeleteWOExRegOperExpAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/DeleteWOExRegOperExp", data);
            return await response.Content.ReadAsAsync<GenericResponse>();
        }

        /// <summary>
        /// Takes a PaWoExRegOper but returns a PaWoExRegOperExp, read from whatever the server
        /// sends back.
        /// </summary>
        public async Task<PaWoExRegOperExp> SaveWoExRegOperExpAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/SaveWoExRegOperExp", data);
            return await response.Content.ReadAsAsync<PaWoExRegOperExp>();
        }

        /// <summary>
        /// Takes no input besides the token; the list comes from a parameterless GET.
        /// </summary>
        public async Task<IEnumerable<WorkersListResponse>> GetWoExRegOperWorkersAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/WorkOrderRegOper/GetWoExRegOperWorkers");
            return await response.Content.ReadAsAsync<IEnumerable<WorkersListResponse>>();
        }

        /// <summary>
        /// Sends the PaWoExRegOper as a POST body and reads back a single PaWoExRegOper, so
        /// whatever identifies the record travels in the body, not the URL.
        /// </summary>
        public async Task<PaWoExRegOper> GetWoExRegOperActAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/GetWoExRegOperAct", data);
            return await response.Content.ReadAsAsync<PaWoExRegOper>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmWoExRegOperExpTransferAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/ConfirmWoExRegOperExpTransfer", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmWoExOperationAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/ConfirmWoExOperation", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        /// <summary>
        /// workID goes into the path through string.Format. For workID 42 the request is ApiUrl +
        /// "/WorkOrderRegOper/GetWoExRegOperExpScraps/42".
        /// </summary>
        public async Task<IEnumerable<PaWoExRegOperExpScrap>> GetWoExRegOperExpScrapsAsync(string token, int workID)
        {
            SetToken(token);
            var response = await GetAsync(string.Format("{0}/WorkOrderRegOper/GetWoExRegOperExpScraps/{1}", ApiUrl, workID));
            return await response.Content.ReadAsAsync<IEnumerable<PaWoExRegOperExpScrap>>();
        }

        /// <summary>
        /// Mirrors the scrap lookup, with the same workID path segment, but reads hold-up rows.
        /// </summary>
        public async Task<IEnumerable<PaWoExRegOperExpHoldUp>> GetWoExRegOperExpHoldUpsAsync(string token, int workID)
        {
            SetToken(token);
            var response = await GetAsync(string.Format("{0}/WorkOrderRegOper/GetWoExRegOperExpHoldUps/{1}", ApiUrl, workID));
            return await response.Content.ReadAsAsync<IEnumerable<PaWoExRegOperExpHoldUp>>();
        }

        /// <summary>
        /// Scrap save and delete take a PaWoExRegOperExpScrap rather than the parent operation.
        /// Save returns the record as the server sends it back; delete returns a
        /// WorkOrderItemCreateResponse.
        /// </summary>
        public async Task<PaWoExRegOperExpScrap> SaveWoExRegOperScrapAsync(string token, PaWoExRegOperExpScrap data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/SaveWoExRegOperScrap", data);
            return await response.Content.ReadAsAsync<PaWoExRegOperExpScrap>();
        }

        public async Task<WorkOrderItemCreateResponse> DeleteWoExRegOperScrapAsync(string token, PaWoExRegOperExpScrap data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/DeleteWoExRegOperScrap", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        /// <summary>
        /// Hold-up save and delete follow the same pattern with PaWoExRegOperExpHoldUp.
        /// </summary>
        public async Task<PaWoExRegOperExpHoldUp> SaveWoExRegOperHoldUpAsync(string token, PaWoExRegOperExpHoldUp data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/SaveWoExRegOperHoldUp", data);
            return await response.Content.ReadAsAsync<PaWoExRegOperExpHoldUp>();
        }

        public async Task<WorkOrderItemCreateResponse> DeleteWoExRegOperHoldUpAsync(string token, PaWoExRegOperExpHoldUp data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkOrderRegOper/DeleteWoExRegOperHoldUp", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }
    }
}
