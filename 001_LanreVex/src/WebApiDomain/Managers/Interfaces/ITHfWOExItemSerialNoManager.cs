/*
 * Contract for THfWoexItemSerialNo rows keyed by acKey, AnNo and acType: list them by SN type too,
 * add one, delete one serial, or delete all; mutators return bool.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfWOExItemSerialNoManager
    {
        IEnumerable<THfWoexItemSerialNo> Get(string acKey, int anNo, string acType, string acSNWOType);
        bool AddWoExItemSerialNo(THfWoexItemSerialNo data, int userId);
        bool DeleteByAcKeyAndSerialNo(string acKey, int anNo, string acType, string serialNo);
        bool DeleteAllWoExItemSerialNo(string acKey, int anNo, string acType);
    }
}
