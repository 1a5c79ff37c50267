/*
 * Declares an Excel export of filtered time records, returned as raw bytes.
 */
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IWorkHoursExcelService
    {
        Task<byte[]> ExportToExcel(TimeRecordFilterRequest request);
    }
}
