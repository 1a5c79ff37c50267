/*
 * Declares listing, deleting by anQid and saving SetTimeRecord settings; saving also takes the
 * acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetTimeRecordsManager
    {
        IEnumerable<SetTimeRecord> GetTimeRecords();
        bool Delete(int anQid);
        void Save(SetTimeRecord model, int userId);

    }
}
