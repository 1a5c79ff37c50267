/*
 * SetTimeRecord settings contract: list all, save with a user id, delete by AnQid returning bool.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTimeRecordsManager
    {
        IEnumerable<SetTimeRecord> GetTimeRecords();
        bool Delete(int anQid);
        void Save(SetTimeRecord model, int userId);
    }
}
