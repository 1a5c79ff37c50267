/*
 * Contract for THeSetItemPriceForWrh records by ident or int id with create, update and delete,
 * plus VHeSetItemPriceForWrh view reads by ident, alone or combined with a warehouse.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ISetItemPriceForWrhManager
    {
    IEnumerable<THeSetItemPriceForWrh> GetByIdent(string ident);
    THeSetItemPriceForWrh GetByAnQid(int anQid);
    THeSetItemPriceForWrh Create(THeSetItemPriceForWrh model);
    THeSetItemPriceForWrh Update(THeSetItemPriceForWrh model, int userId);
    bool Delete(int id);
    IEnumerable<VHeSetItemPriceForWrh> GetViewByIdent(string ident);
    VHeSetItemPriceForWrh GetViewDataByIdentAndWarehouse(string ident, string warehouse);
    IEnumerable<VHeSetItemPriceForWrh> GetFilteredByIdentAndWarehouse(string ident, string warehouse);
}
