/*
 * Calls the ApiUrl/Mailbox endpoints to page, read, update and import mailboxes and to pick a
 * default login. Every method sets the token first. All but GetMailboxes check the status code,
 * turning a failure into null or false, and UpdateMailbox reports only the status without reading
 * a body.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiMailboxClient : PantheonApiBaseClient, IPantheonApiMailboxClient
    {
        public PantheonApiMailboxClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// The paging request is posted as JSON to Mailbox/List rather than sent as query
        /// parameters.
        /// </summary>
        public async Task<PagedResult<PaMailbox>> GetMailboxes(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Mailbox/List", data);
            return await response.Content.ReadAsAsync<PagedResult<PaMailbox>>();
        }

        public async Task<PaMailbox> GetMailboxById(string token, int id)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Mailbox/{id}");
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<PaMailbox>();
        }

        public async Task<bool> UpdateMailbox(string token, PaMailbox mailbox)
        {
            SetToken(token);
            var response = await PutAsJsonAsync($"{ApiUrl}/Mailbox/", mailbox);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// A null loginId interpolates as an empty string, so mailbox 5 with no login posts an
        /// empty body to SetDefaultMailboxLogin/5/; false means either a failed status or a false
        /// reply.
        /// </summary>
        public async Task<bool> SetDefaultMailboxLogin(string token, int mailboxId, int? loginId)
        {
            SetToken(token);
            var response = await PostAsync($"{ApiUrl}/Mailbox/SetDefaultMailboxLogin/{mailboxId}/{loginId}", null);
            if (!response.IsSuccessStatusCode)
                return false;

            return await response.Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// inputType and localization are written straight into the path without escaping; a failed
        /// status yields null rather than an empty list.
        /// </summary>
        public async Task<List<ImportMailboxData>> GetImportMailboxes(string token, int inputType, string localization)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Mailbox/GetImportMailboxes/{inputType}/{localization}");
            if (!response.IsSuccessStatusCode)
                return null;
            return await response.Content.ReadAsAsync<List<ImportMailboxData>>();
        }

        public async Task<bool> ImportMailboxes(string token, ImportMailboxesRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Mailbox/ImportMailboxes", data);
            if (!response.IsSuccessStatusCode)
                return false;
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
