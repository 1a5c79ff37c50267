/*
 * Declares report generation that returns a filtered time-record report as raw bytes.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITimeRecordReportService
    {
        Task<byte[]> GetBytes(TimeRecordFilterRequest filterModel);
    }
}
