/*
 * Declares price item queries for an item, optionally narrowed by subject and invoInOut, and an
 * import of contract prices recorded against a user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSetSubjPriceItemExtTodayManager
	{
		IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItems(string ident);
		IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItemsBySubjectAndInvoInOut(string ident, string subject, string invoInOut);
		PaProductsContractPricesImportResponse ImportProductsContractPrices(ProductContractPriceImportData data, int userId);
	}
}
