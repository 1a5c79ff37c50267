/*
 * Contract for THeOrderItemSerialNo rows keyed by acKey, anNo and serial number: create, get,
 * update, deletes by type, serial or whole item, and listings, some returned as VHeSerialNoP view
 * rows including inventory state. Updates take the acting user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeOrderItemSerialNoManager
{
    THeOrderItemSerialNo Create(THeOrderItemSerialNo orderItemSerialNo);
    THeOrderItemSerialNo Get(string acKey, int anNo, string serialNo);
    THeOrderItemSerialNo Update(THeOrderItemSerialNo model, int userId);
    /// <summary>
    /// Removes by acKey, anNo and type, as opposed to the two narrower deletes below.
    /// </summary>
    void DeleteUnusedOrderItemSerials(string acKey, int anNo, string type);
    void DeleteByAcKeyAndSerialNo(string acKey, int anNo, string serialNo);
    void DeleteAllByAcKeyAndAnNo(string acKey, int anNo);
    IEnumerable<VHeSerialNoP> GetByAcKeyAndIdent(string ackey, int anNo);
    IEnumerable<THeOrderItemSerialNo> GetAllByAcKeyAndAnNo(string acKey, int anNo);
    IEnumerable<THeOrderItemSerialNo> GetAllByAcKeAnNoAndSerial(string acKey, int anNo, string serialNo);
    IEnumerable<VHeSerialNoP> GetInventoryStateByAcKeyAndIdent(string ackey, int anNo);
    /// <summary>
    /// dateDueNew is nullable, matching UpdateMoveSerialNumber on the move-item serial contract.
    /// </summary>
    void UpdateOrderSerialNumber(THeOrderItemSerialNo model, int userId, DateTime? dateDueNew);
}
