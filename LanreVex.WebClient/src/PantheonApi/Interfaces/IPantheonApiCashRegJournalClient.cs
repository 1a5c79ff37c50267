/*
 * Declares two paged journal queries that share one request type and one paged result type, each
 * taking a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCashRegJournalClient
    {
        Task<PagedResultCashReg<PaCashRegJournal>> GetAsync(string token, CashRegJournalsListRequest data);
        Task<PagedResultCashReg<PaCashRegJournal>> GetByDocTypeAsync(string token, CashRegJournalsListRequest data);
    }
}
