/*
 * Declares pay order reads: one by key, a paged search, a list for given keys, and totals for the
 * same search model.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHePayOrderManager
	{
		PayOrderResponse GetPayOrder(string acKey);
		PagedResult<PayOrderResponse> GetPayOrders(PayOrderSearchModel search);
		IEnumerable<PayOrderResponse> GetPayOrdersList(IEnumerable<string> acKeys);
		PayOrderTotals GetPayOrderTotals(PayOrderSearchModel search);
	}
}
