/*
 * Contract for THeSetCustTariffSaleEx rows: query by string id, create, update with a user id, and
 * nullable get or remove by numeric qid.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetCustTariffSaleExManager
{
    IQueryable<THeSetCustTariffSaleEx> GetById(string id);
    THeSetCustTariffSaleEx Create(THeSetCustTariffSaleEx model);
    THeSetCustTariffSaleEx Update(THeSetCustTariffSaleEx model, int userId);
    THeSetCustTariffSaleEx? GetByQid(int qid);
    void RemoveByQid(int qid);
}
