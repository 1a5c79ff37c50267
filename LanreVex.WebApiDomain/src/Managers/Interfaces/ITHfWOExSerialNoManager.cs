/*
 * Contract for THfWoexSerialNo rows by acKey, acType and acSNWOType: query, update, and delete one
 * or all, each write taking a model and user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHfWOExSerialNoManager
{
    IEnumerable<THfWoexSerialNo> Get(string acKey, string acType, string acSNWOType);
    bool WoExUpdateSerialNo(THfWoexSerialNo data, int userId);
    bool DeleteWoExSerialNo(THfWoexSerialNo data, int userId);
    bool DeleteAllWoExSerialNo(THfWoexSerialNo data, int userId);
}
