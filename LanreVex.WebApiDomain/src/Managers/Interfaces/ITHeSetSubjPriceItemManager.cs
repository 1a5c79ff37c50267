/*
 * Contract for subject price items: delete by anQid, save a ProductPriceItem with a user id, and
 * set an end date.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetSubjPriceItemManager
{
    void Delete(int anQid);
    bool Save(ProductPriceItem model, int userId);
    void UpdateDateEnd(int anQid, DateTime dateEnd);
}
