using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Payment orders: single, paged, by key list and totals; the paged query and the totals share
    /// one search model, so both apply the same filters.
    /// </summary>
    public interface IVHePayOrderManager
    {
        /// <summary>
        /// Retrieves payment order
        /// </summary>
        /// <param name="acKey">Ac key</param>
        /// <returns>Payment order</returns>
        PayOrderResponse GetPayOrder(string acKey);

        /// <summary>
        /// Retrieves paginated payment orders
        /// </summary>
        /// <param name="search">Search</param>
        /// <returns>Paginated payment orders</returns>
        PagedResult<PayOrderResponse> GetPayOrders(PayOrderSearchModel search);

        /// <summary>
        /// Retrieves payment orders by list of ac-keys
        /// </summary>
        /// <param name="acKeys">List of payment orders ac-keys</param>
        /// <returns>List of payment orders</returns>
        IEnumerable<PayOrderResponse> GetPayOrdersList(IEnumerable<string> acKeys);

        /// <summary>
        /// Retrieves payment order totals data
        /// </summary>
        /// <param name="search">Search model</param>
        /// <returns>Payment order totals data</returns>
        PayOrderTotals GetPayOrderTotals(PayOrderSearchModel search);
    }
}
