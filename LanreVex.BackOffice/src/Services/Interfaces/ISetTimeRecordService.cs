using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Interfaces
{
    /// <summary>
    /// Contract for SetTimeRecord data.
    /// </summary>
    public interface ISetTimeRecordService
    {
        /// <summary>
        /// Get SetTimeRecord data
        /// </summary>
        Task<IEnumerable<SetTimeRecord>> GetSetTimeRecords();

        /// <summary>
        /// Delete SetTimeRecord data
        /// </summary>
        Task<StatusResponse> Delete(int anQid);

        /// <summary>
        /// Save SetTimeRecord data
        /// </summary>
        Task<StatusResponse> Save(SetTimeRecord model);
    }
}
