/*
 * Contract for THeSetSubjTypePriceItem rows of an ident: query, delete by anQid, and save from a
 * ProductPriceItem with a user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjTypePriceItemManager
{
    IQueryable<THeSetSubjTypePriceItem> GetItems(string ident);
    void Delete(int anQid);
    bool Save(ProductPriceItem model, int userId);
}
