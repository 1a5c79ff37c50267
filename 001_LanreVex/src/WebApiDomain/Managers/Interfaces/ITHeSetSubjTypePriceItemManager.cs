/*
 * Contract for subject-type price items: list by ident, delete by AnQid, and save a
 * ProductPriceItem returning a success flag.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjTypePriceItemManager
    {
        IQueryable<THeSetSubjTypePriceItem> GetItems(string ident);
        void Delete(int anQid);
        bool Save(ProductPriceItem model, int userId);
    }
}
