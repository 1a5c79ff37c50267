/*
 * Contract for THeMoveItemSerialNo rows keyed by acKey, anNo and serial number. It covers lookup,
 * create, update, deletes of one serial, all serials or unused ones, sales additions and serial
 * updates from request models, due-date changes, pack quantity, and an inventory serial search.
 * Writes take the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeMoveItemSerialNoManager
{
    THeMoveItemSerialNo Get(string acKey, int anNo, string serialNo);
    THeMoveItemSerialNo Create(THeMoveItemSerialNo model);
    THeMoveItemSerialNo Update(THeMoveItemSerialNo model, int userId);
    void DeleteByAcKeyAndSerialNo(string acKey, int anNo, string serialNo);
    void DeleteAllByAcKeyAndAnNo(string acKey, int anNo);
    /// <summary>
    /// Deletes by acKey, anNo and a type, unlike the single-serial and whole-item deletes above.
    /// </summary>
    void DeleteUnusedMoveItemSerials(string acKey, int anNo, string type);
    void MoveSerialNoAddSales(MoveSerialNoAddSales data, int userId);
    bool MoveUpdateSerialNo(MoveUpdateSerialNo data, int userId);
    bool SerialNoUpd(MoveUpdateSerialNo data, int userId);
    IEnumerable<THeMoveItemSerialNo> GetAllByAcKeyAndAnNo(string acKey, int anNo);
    IEnumerable<THeMoveItemSerialNo> GetByAcKey(string acKey);
    void UpdateMoveSerialNumber(THeMoveItemSerialNo model, int userId, DateTime? dateDueNew);
    /// <summary>
    /// Works from ident and qty alone, with no document key.
    /// </summary>
    decimal GetPackQty(string ident, decimal qty);
    void InventorySerialNoSearch(string acKey);
}
