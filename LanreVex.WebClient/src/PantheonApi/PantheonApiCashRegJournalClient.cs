/*
 * Fetches pages of cash register journals by posting the same request object, after storing the
 * caller's token, to one of two CashRegDocYear routes; both bodies are read as
 * PagedResultCashReg<PaCashRegJournal>.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCashRegJournalClient : PantheonApiBaseClient, IPantheonApiCashRegJournalClient
    {
        public PantheonApiCashRegJournalClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<PagedResultCashReg<PaCashRegJournal>> GetAsync(string token, CashRegJournalsListRequest data)
        {
            SetToken(token);
            // Despite the name this is a POST through SendAsync: a 401 throws, but a 403 reaches
            // ReadAsAsync instead of raising an exception.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/CashRegDocYear/GetCashRegJournals", data);
            return await response.Content.ReadAsAsync<PagedResultCashReg<PaCashRegJournal>>();
        }

        public async Task<PagedResultCashReg<PaCashRegJournal>> GetByDocTypeAsync(string token, CashRegJournalsListRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/CashRegDocYear/GetJournalsByDocType", data);
            return await response.Content.ReadAsAsync<PagedResultCashReg<PaCashRegJournal>>();
        }
    }
}
