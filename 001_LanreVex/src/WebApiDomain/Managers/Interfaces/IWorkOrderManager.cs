/*
 * Declares work order operations: paged card listing, lookup by key, receipt creation in plain and
 * SE variants, receiver and issuer lookup, close checks for a product type, and closing by key.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IWorkOrderManager
	{
		PagedResult<WorkOrderCardItem> GetWorkOrders(WorkOrderListRequest data);
		THfWoex GetWorkOrderByAcKey(string acKey);
		WorkOrderReceiveDataResponse CreateReceive(PaWoEx data, int userId);
		WorkOrderReceiveDataResponse CreateReceiveSE(PaWoEx data, int userId);
		WOGetReceiverIssuerResponse GetReceiverIssuer(string docType, string type, string ident);
		IEnumerable<WOCloseCheckingsResponse> GetWOCloseCheckings(string key, string prodType);
		bool WOClose(string key);
	}
}
