/*
 * Contract for THeMoveItemPrSt rows addressed by acKey, anNo and either ident or subNo: queries,
 * lookup by id, create, delete, and MoveRefreshLinkCompGds.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeMoveItemPrStManager
{
    IQueryable<THeMoveItemPrSt> Get(string acKey, int anNo, string ident);
    THeMoveItemPrSt Get(string acKey, int anNo, int subNo);
    THeMoveItemPrSt GetById(int id);
    THeMoveItemPrSt Create(THeMoveItemPrSt model);
    bool Delete(string ackey, int anNo, int subNo);
    /// <summary>
    /// Reports its outcome as a StatusResponse; qty is a decimal and insert is passed as a string.
    /// </summary>
    StatusResponse MoveRefreshLinkCompGds(string acKey, int anNo, string ident, decimal qty, int userId, string insert);
}
