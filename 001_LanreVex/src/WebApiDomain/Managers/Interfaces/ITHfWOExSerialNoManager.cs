/*
 * Contract for THfWoexSerialNo rows keyed by acKey and acType without AnNo: list by SN type, then
 * add, delete or delete all with a user id, each returning bool.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfWOExSerialNoManager
    {
        IEnumerable<THfWoexSerialNo> Get(string acKey, string acType, string acSNWOType);
        bool AddWoExSerialNo(THfWoexSerialNo data, int userId);
        bool DeleteWoExSerialNo(THfWoexSerialNo data, int userId);
        bool DeleteAllWoExSerialNo(THfWoexSerialNo data, int userId);
    }
}
