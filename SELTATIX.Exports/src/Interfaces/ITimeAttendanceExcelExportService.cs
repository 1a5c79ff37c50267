/*
 * Contract for producing an attendance Excel workbook as raw bytes.
 */
using SELTATIX.Exports.Models;

namespace SELTATIX.Exports.Interfaces
{
    public interface ITimeAttendanceExcelExportService
    {
        byte[] GenerateExcel(TimeAttendanceExcelExportRequest request);
    }
}
