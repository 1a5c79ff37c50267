/*
 * Contract for rendering a time-record request into PDF bytes.
 */
using SELTATIX.Exports.Models;

namespace SELTATIX.Exports.Interfaces
{
    public interface ITimeRecordPdfExportService
    {
        byte[] GeneratePdf(TimeRecordPdfExportRequest request);
    }
}
