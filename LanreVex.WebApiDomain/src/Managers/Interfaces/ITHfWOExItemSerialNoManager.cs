/*
 * Contract for THfWoexItemSerialNo rows keyed by acKey, anNo and acType: query with an acSNWOType,
 * add with a user id, and delete one serial or all, each reporting a bool.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHfWOExItemSerialNoManager
{
    IEnumerable<THfWoexItemSerialNo> Get(string acKey, int anNo, string acType, string acSNWOType);
    bool AddWoExItemSerialNo(THfWoexItemSerialNo data, int userId);
    bool DeleteByAcKeyAndSerialNo(string acKey, int anNo, string acType, string serialNo);
    bool DeleteAllWoExItemSerialNo(string acKey, int anNo, string acType);
}
