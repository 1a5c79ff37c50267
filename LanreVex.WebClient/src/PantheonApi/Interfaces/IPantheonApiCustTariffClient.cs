/*
 * Declares the asynchronous calls to page, search, fetch, create and update PaCustTariff records,
 * each taking a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCustTariffClient
    {
        Task<PagedResult<PaCustTariff>> GetAsync(string token, PagedRequest data);
        Task<List<PaCustTariff>> GetFilteredAsync(string token, string search);
        Task<PaCustTariff> GetByIdAsync(string token, string id);
        Task<PaCustTariff> UpdateAsync(string token, PaCustTariff custTariff);
        Task<PaCustTariff> CreateAsync(string token, PaCustTariff custTariff);
        /// <summary>
        /// Takes no paging or search input and returns a plain list, unlike the paged GetAsync.
        /// </summary>
        Task<List<PaCustTariff>> GetAllAsync(string token);
    }
}
