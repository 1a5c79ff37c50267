/*
 * Subject price item contract: bool-returning save of a ProductPriceItem, delete by AnQid, and an
 * end-date update.
 */
using LanreVex.WebApi.Contracts;
using System;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjPriceItemManager
    {
        void Delete(int anQid);
        bool Save(ProductPriceItem model, int userId);
        void UpdateDateEnd(int anQid, DateTime dateEnd);
    }
}
