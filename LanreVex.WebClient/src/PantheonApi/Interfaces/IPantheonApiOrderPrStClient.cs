/*
 * Declares access to OrderPrSt records: listing, a tree view, and create, update and remove calls,
 * each taking a token.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiOrderPrStClient
    {
        Task<List<OrderPrSt>> GetAsync(string token, GetByAcKeyIdentAndAnNo data);
        /// <summary>
        /// The tree is requested with InvoiceItemRemoveData and returns PaOrderPrStTree entries.
        /// </summary>
        Task<List<PaOrderPrStTree>> GetTreeAsync(string token, InvoiceItemRemoveData data);
        /// <summary>
        /// Update returns a double rather than the record, unlike CreateAsync.
        /// </summary>
        Task<double> UpdateAsync(string token, OrderPrSt data);
        Task<OrderPrSt> CreateAsync(string token, OrderPrSt data);
        Task<bool> RemoveAsync(string token, OrderPrSt data);
    }
}
