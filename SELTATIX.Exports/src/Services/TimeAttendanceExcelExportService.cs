/*
 * Builds a one-sheet Excel workbook in memory and returns it as bytes. Row 1 holds seven localized
 * column titles, styled by SetExcelHeaders. The first five titles get a non-bold suffix. When the
 * request has salary import reports, SetExcelData writes them from row 2 downward and shades
 * alternate rows. Column widths are fitted last so they match the written content.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using SELTATIX.Exports.Interfaces;
using SELTATIX.Exports.Models;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SELTATIX.Exports.Services
{
    public class TimeAttendanceExcelExportService : ITimeAttendanceExcelExportService
    {
        public byte[] GenerateExcel(TimeAttendanceExcelExportRequest request)
        {

            // A null report collection is treated as empty, so only the header row is written.
            var data = request.SalaryImportReports?.ToList() ?? new List<ExportSalaryImportReport>();

            using var excelPackage = new ExcelPackage();

            var worksheet = excelPackage.Workbook.Worksheets.Add("Sheet1");

            var headerPRO1000 = new List<string[]>()
            {
                new string[] { Loc.Code, Loc.XWorkingPlace, Loc.Department, Loc.XCostCenter, Loc.EarningTypes, Loc.Hours, Loc.DaysCL }
            };

            // The end column letter comes from the title count: 7 + 64 = 71 = 'G', giving "A1:G1".
            // This mapping only covers single letters, up to 26 columns.
            string headerCellRange = "A1:" + char.ConvertFromUtf32(headerPRO1000[0].Length + 64) + "1";

            SetExcelHeaders(worksheet, headerCellRange, headerPRO1000);

            // Appends a non-bold run after the bold title. The interpolated value is a string
            // literal, so the cell shows the text " (AcWorker)" as written rather than a localized
            // value.
            worksheet.Cells["A1"].RichText.Add($@" ({"AcWorker"})").Bold = false;
            worksheet.Cells["B1"].RichText.Add($@" ({"AcJob"})").Bold = false;
            worksheet.Cells["C1"].RichText.Add($@" ({"AcDept"})").Bold = false;
            worksheet.Cells["D1"].RichText.Add($@" ({"acCostDrv"})").Bold = false;
            worksheet.Cells["E1"].RichText.Add($@" ({"acET"})").Bold = false;


            if (data.Count > 0)
            {
                SetExcelData(worksheet, data, headerPRO1000);
            }

            // Autofit runs after the data is written, so widths follow the longest cell content in
            // each column.
            worksheet.Cells["A:AZ"].AutoFitColumns();

            return excelPackage.GetAsByteArray();
        }

        /// <summary>
        /// LoadFromArrays writes each array as one row starting at the range's top-left cell. The
        /// fill and bold font cover the whole range, while the thin border wraps only its outside
        /// edge.
        /// </summary>
        private void SetExcelHeaders(ExcelWorksheet worksheet, string range, List<string[]> headers)
        {
            Color headerColor = ColorTranslator.FromHtml("#FFC000");

            var cells = worksheet.Cells[range];

            cells.LoadFromArrays(headers);
            cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
            cells.Style.Fill.BackgroundColor.SetColor(headerColor);
            cells.Style.Border.BorderAround(ExcelBorderStyle.Thin);
            cells.Style.Font.Bold = true;
        }

        private void SetExcelData(ExcelWorksheet worksheet, List<ExportSalaryImportReport> data, List<string[]> headerRow)
        {
            int row = 2;
            int col = 1;
            // Writes one row per report item, starting at A2, with columns taken from the item's
            // public properties.
            worksheet.Cells[row, col].LoadFromCollection(data);

            Color oddRowColor = ColorTranslator.FromHtml("#e8ebed");

            // Only odd-numbered sheet rows get the grey fill, so data starting at row 2 alternates
            // white, grey, white.
            for (int i = row; i <= data.Count + row; i++)
            {
                if (i % 2 != 0)
                {
                    // Shading spans the same columns as the header, A to G for seven titles.
                    string rangeRow = "A" + i + ":" + char.ConvertFromUtf32(headerRow[0].Length + 64) + i;

                    worksheet.Cells[rangeRow].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[rangeRow].Style.Fill.BackgroundColor.SetColor(oddRowColor);
                }
            }
        }
    }
}
