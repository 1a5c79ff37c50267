/*
 * Contract for producing a work-hours Excel workbook as raw bytes.
 */
using SELTATIX.Exports.Models;

namespace SELTATIX.Exports.Interfaces
{
    public interface IWorkHoursExcelExportService
    {
        byte[] GenerateExcel(WorkHoursExcelExportRequest request);
    }
}
