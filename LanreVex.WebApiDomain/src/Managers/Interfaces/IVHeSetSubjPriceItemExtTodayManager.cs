/*
 * Reads VHeSetSubjPriceItemExtToday price items as composable queries, either by ident alone or
 * narrowed by subject and invoInOut. It also imports contract prices from
 * ProductContractPriceImportData for a userId and reports through
 * PaProductsContractPricesImportResponse.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSetSubjPriceItemExtTodayManager
    {
        IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItems(string ident);

        IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItemsBySubjectAndInvoInOut(string ident, string subject, string invoInOut);

        PaProductsContractPricesImportResponse ImportProductsContractPrices(ProductContractPriceImportData data, int userId);
    }
}
