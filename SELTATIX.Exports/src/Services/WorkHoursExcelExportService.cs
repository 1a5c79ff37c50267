/*
 * Builds an Excel sheet of working-time records, grouped per worker, and returns it as bytes. Rows
 * 1–5 hold a filter block: title, company, printout time, selected workers, user, work obligations
 * and the date range. From row 6, SetTable writes each worker's table: a personal header row, a
 * column header row, the records grouped by day, and footer totals set against the planned time.
 * Each stage returns the next row to write, and the caller threads that row into the next worker's
 * table. Records with the plan calendar id are left out of the listed rows, but they still feed
 * the planned-time sum.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using SELTATIX.Exports.Interfaces;
using SELTATIX.Exports.Models;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SELTATIX.Exports.Services
{
    public class WorkHoursExcelExportService : IWorkHoursExcelExportService
    {
        /// <summary>
        /// Calendar id marking plan entries; these are excluded from the rows shown in each table.
        /// </summary>
        private const string CalendarCodePlan = "200";


        public byte[] GenerateExcel(WorkHoursExcelExportRequest request)
        {

            using var excelPackage = new ExcelPackage();

            var worksheet = excelPackage.Workbook.Worksheets.Add("Sheet1");

            SetFilterData(worksheet, request);

            var items = request.TimeAttendances.Where(s => s.CalendarId != CalendarCodePlan);

            var workerGroups = request.FilterRequest.Workers;

            // When the filter names no workers, the list falls back to the distinct worker codes
            // found in the shown records, sorted. A null code is skipped by the loop below.
            if (workerGroups == null || workerGroups.Count == 0)
            {
                workerGroups = items
                    .Select(s => s.Worker)
                    .Distinct()
                    .OrderBy(w => w)
                    .ToList();
            }

            // Tables start at row 6, directly below the filter block in rows 1–5.
            int row = 6;

            foreach (var worker in workerGroups.Where(s => s != null).OrderBy(w => w))
            {
                // For each calendar date, takes the planned minutes of the first entry on that
                // date, so a day's plan counts once however many entries it has. Example: two
                // entries on one day, each with 480, add 480, not 960. Plan-calendar entries are
                // included here.
                var plannedTime = request.TimeAttendances
                    .Where(s => s.Worker == worker && s.DateStart.HasValue)
                    .GroupBy(s => s.DateStart.Value.Date)
                    .Select(s => s.FirstOrDefault().PlannedForDayTimeMin)
                    .Sum(s => s);

                // Adds the planned minutes for dates on which the entries counted above hold none,
                // so days without any entries still count toward the plan.
                plannedTime += request.PlannedTimeRecords
                    .Where(s => s.Worker == worker
                        && s.DateStart.HasValue
                        && !request.TimeAttendances.Where(x => x.Worker == worker && x.DateStart.HasValue && x.DateStart.Value.Date == s.DateStart.Value.Date).Any())
                    .GroupBy(s => s.DateStart.Value.Date)
                    .Select(s => s.FirstOrDefault().PlannedForDayTimeMin)
                    .Sum(s => s);


                // Records with no worker are appended to every worker's table. Records without a
                // start are dropped, because SetExcelData groups by DateStart.Value.
                var timeRecords = items.Where(s => s.Worker == worker && s.DateStart.HasValue)
                    .Concat(items.Where(s => s.Worker == null && s.DateStart.HasValue))
                    .OrderBy(x => x.DateStart);

                // The returned row is where the next worker's table begins.
                row = SetTable(worksheet, worker, timeRecords, row, plannedTime);
            }

            // The fixed widths set below override the autofit for columns A, C, H and I.
            worksheet.Cells["A:AZ"].AutoFitColumns();

            // fixed width for columns
            worksheet.Column(1).Width = 20;
            worksheet.Column(3).Width = 40;
            worksheet.Column(8).Width = 25;
            worksheet.Column(9).Width = 90;

            return excelPackage.GetAsByteArray();
        }


        private void SetFilterData(ExcelWorksheet ws, WorkHoursExcelExportRequest request)
        {
            // Company info is split on line breaks with blank lines removed. The first line is the
            // name and the second is the address; missing lines become empty.
            var info = (request.CompanyInfo ?? String.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            var name = info.Length > 0 ? info[0] : string.Empty;
            var address = info.Length > 1 ? info[1] : string.Empty;

            // Pads the address to 64 characters, and a longer address gets one space. Example: a
            // 40-character address gets 24 spaces before the employees label.
            int addressSpace = address.Length > 64 ? 1 : 64 - address.Length;

            // Pads label, two spaces and name to 84 characters. A longer total gets a single
            // space.
            string spaceCompany = string.Empty.PadRight(Math.Max(1, 84 - Loc.Company.Length - 2 - name.Length), ' ');
            string spaceAddress = string.Empty.PadRight(addressSpace);
            // Uses the same padding rule as the company line, applied to the user name.
            string spaceUser = string.Empty.PadRight(Math.Max(1, 84 - Loc.User.Length - 2 - (request.UserDisplayName ?? string.Empty).Length), ' ');
            // Fixed indent that pushes the display-type label right inside cell I4, which has no
            // preceding text.
            string spaceObligation = string.Empty.PadRight(108);

            string rangeTitle = "A2";
            string rangeTitleInterval = "C2";
            string rangeTitleMerge = rangeTitle + ":" + rangeTitleInterval;

            // The title is set on A2, the top-left cell of the merged A2:C2 block.
            ws.Cells[rangeTitleMerge].Merge = true;
            ws.Cells[rangeTitleMerge].Style.Font.Size = 15;
            ws.Cells[rangeTitleMerge].Style.Font.Bold = true;

            ws.Cells[rangeTitle].Value = Loc.WorkingTimeRecords;

            ws.Cells["I1:I4"].Style.Font.Bold = true;

            // The label is bold through the I1:I4 style. The name is appended as a non-bold run,
            // followed by the bold printout label and the current local time.
            ws.Cells["I1"].Value = Loc.Company + "  ";
            ws.Cells["I1"].RichText.Add(name).Bold = false;
            ws.Cells["I1"].RichText.Add(spaceCompany + Loc.PrintoutDate + " ").Bold = true;
            ws.Cells["I1"].RichText.Add(DateTime.Now.ToString(Loc.DateTime24Format)).Bold = false;

            // Starts with 20 spaces in place of a label, so the address sits under the company
            // name.
            ws.Cells["I2"].RichText.Add(string.Empty.PadRight(20) + address).Bold = false;
            ws.Cells["I2"].RichText.Add(spaceAddress + Loc.Employees + "  ").Bold = true;
            // A null worker or obligation list prints as an empty string.
            ws.Cells["I2"].RichText.Add(string.Join(", ", request.FilterRequest.Workers ?? new List<string>())).Bold = false;

            ws.Cells["I3"].Value = Loc.User + "  ";
            ws.Cells["I3"].RichText.Add(request.UserDisplayName ?? string.Empty).Bold = false;
            ws.Cells["I3"].RichText.Add(spaceUser + Loc.WorkObligation + "  ").Bold = true;
            ws.Cells["I3"].RichText.Add(string.Join(", ", request.FilterRequest.WorkObligations ?? new List<string>())).Bold = false;

            ws.Cells["I4"].Value = spaceObligation + Loc.DisplayType + "  ";
            ws.Cells["I4"].RichText.Add($"{Loc.From} {request.FilterRequest.DateStart.ToString(Loc.DateFormat)} {Loc.To} {request.FilterRequest.DateEnd.ToString(Loc.DateFormat)}").Bold = false;

            // A solid white fill over A1:I5 hides the gridlines behind the filter block.
            for (int i = 1; i <= 5; i++)
            {
                string rangeRow = "A" + i + ":" + "I" + i;

                ws.Cells[rangeRow].Style.Fill.PatternType = ExcelFillStyle.Solid;
                ws.Cells[rangeRow].Style.Fill.BackgroundColor.SetColor(Color.White);
            }
        }

        /// <summary>
        /// The first header row shows the worker code, a name and department taken from that
        /// worker's first record (blank when there is none), and the planned time. Its nine entries
        /// fill columns A to I.
        /// </summary>
        private int SetTable(ExcelWorksheet worksheet, string worker, IEnumerable<ExportTimeRecordResponse> items, int row, int plannedTime)
        {
            //the first table with personal records
            var headerRow = new List<string[]>()
                {
                    new string[] { Loc.Code + " " + worker, string.Empty, string.Empty, Loc.Employee + " " + ((items?.FirstOrDefault(s=> s.Worker == worker)?.FirstName) + " " + (items?.FirstOrDefault(s => s.Worker == worker)?.LastName)), string.Empty, string.Empty, Loc.Department + " " + (items?.FirstOrDefault(s => s.Worker == worker)?.WorkerDept), string.Empty, string.Format("{0} {1}", Loc.Planned, DisplayTime(plannedTime)) }
                };

            // 9 + 64 = 73 = 'I', so the range becomes A{row}:I{row}.
            string headerCellRange = char.ConvertFromUtf32(headerRow[0].Length + 64) + row;

            string range = "A" + row + ":" + headerCellRange;
            SetExcelHeaders(worksheet, range, headerRow);

            headerRow = new List<string[]>()
                {
                    new string[] { Loc.Date, Loc.Code, Loc.WorkObligation, Loc.Start, Loc.End, Loc.Actual, Loc.Considered, Loc.Department, Loc.Note }
                };

            // The column header row goes directly below the personal row.
            row += 1;

            string headerCellRange2 = char.ConvertFromUtf32(headerRow[0].Length + 64) + row;
            string range2 = "A" + row + ":" + headerCellRange2;
            SetExcelHeaders(worksheet, range2, headerRow);

            return SetExcelData(worksheet, items, headerRow, row, plannedTime);
        }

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

        /// <summary>
        /// Records are written from the row after the column header and grouped by calendar date in
        /// arrival order. The date appears only on a group's first row. The shade toggles per day
        /// rather than per row: with three days, rows of day 1 are white, day 2 grey and day 3
        /// white.
        /// </summary>
        private int SetExcelData(ExcelWorksheet worksheet, IEnumerable<ExportTimeRecordResponse> items, List<string[]> headerRow, int row, int plannedTime)
        {
            // Every item must have DateStart set; the caller filters out those without one.
            var grouped = items.GroupBy(x => x.DateStart.Value.Date);

            Color oddRowColor = ColorTranslator.FromHtml("#e8ebed");

            row = row + 1;
            int oddline = 0;
            foreach (var g in grouped)
            {
                int first = 1;

                foreach (var data in g)
                {
                    string coulumnRange = (row) + ":" + char.ConvertFromUtf32(headerRow[0].Length + 64) + row;

                    worksheet.Cells["A" + coulumnRange].Value = first == 1 ? g.Key.ToString(Loc.DateFormat) : string.Empty;
                    worksheet.Cells["B" + coulumnRange].Value = data.TypeCode;
                    worksheet.Cells["C" + coulumnRange].Value = data.TypeName;
                    // ToShortTimeString formats the time with the current culture.
                    worksheet.Cells["D" + coulumnRange].Value = data.DateStart.Value.ToShortTimeString();
                    // A record with no end time leaves the End cell blank.
                    worksheet.Cells["E" + coulumnRange].Value = data.DateEnd.HasValue ? data.DateEnd.Value.ToShortTimeString() : string.Empty;
                    worksheet.Cells["F" + coulumnRange].Value = DisplayTime(data.ActualTimeMin);
                    worksheet.Cells["G" + coulumnRange].Value = DisplayTime(data.ConsideredTimeMin);
                    worksheet.Cells["H" + coulumnRange].Value = data.CalendarDept;
                    worksheet.Cells["I" + coulumnRange].Value = data.Note;

                    string rangeRow = "A" + row + ":" + char.ConvertFromUtf32(headerRow[0].Length + 64) + row;

                    worksheet.Cells[rangeRow].Style.Fill.PatternType = ExcelFillStyle.Solid;

                    if (oddline % 2 != 0)
                    {
                        worksheet.Cells[rangeRow].Style.Fill.BackgroundColor.SetColor(oddRowColor);
                    }
                    else
                    {
                        worksheet.Cells[rangeRow].Style.Fill.BackgroundColor.SetColor(Color.White);
                    }

                    first++;
                    row++;
                }

                oddline++;
            }

            // The footer starts on the first row after the last record.
            row = SetFooterTotals(worksheet, items, row, plannedTime);

            return row;
        }

        /// <summary>
        /// Builds per-type-code breakdowns ordered by code, each written as "code hh:mm" with two
        /// spaces between entries. Records with a null code are left out of the breakdown but still
        /// count in the overall totals.
        /// </summary>
        private int SetFooterTotals(ExcelWorksheet worksheet, IEnumerable<ExportTimeRecordResponse> items, int row, int plannedTime)
        {
            //groups
            var footerGroup = items.Where(s => s.TypeCode != null).GroupBy(s => s.TypeCode);

            string actual = string.Empty;
            string consider = string.Empty;

            foreach (var group in footerGroup.OrderBy(s => s.Key))
            {
                int actualNumber = group.Sum(s => s.ActualTimeMin);
                int considerNumber = group.Sum(s => s.ConsideredTimeMin);

                actual += group.Key + " " + DisplayTime(actualNumber) + "  ";
                consider += group.Key + " " + DisplayTime(considerNumber) + "  ";
            }



            //totals
            int consideredTime = items.Sum(s => s.ConsideredTimeMin);
            int actualTime = items.Sum(s => s.ActualTimeMin);
            // The balance is considered time minus planned time. Example: 500 considered against
            // 480 planned shows +00:20.
            int balanceTime = consideredTime - plannedTime;

            int newSpace = 22;
            string space = string.Empty.PadRight(newSpace);

            //footer
            int nextRow = row + 1;
            // The first footer row holds the actual-time breakdown, the bold Actual label with its
            // total, and the Saldo label. The next row holds the considered breakdown, its total
            // and the signed balance.
            worksheet.Cells["I" + row].Value = actual;
            worksheet.Cells["I" + row].RichText.Add("                     " + Loc.Actual + "  ").Bold = true;
            worksheet.Cells["I" + row].RichText.Add(DisplayTime(actualTime) + space).Bold = false;
            worksheet.Cells["I" + row].RichText.Add("     " + Loc.Saldo).Bold = true;

            worksheet.Cells["I" + nextRow].Value = consider;
            worksheet.Cells["I" + nextRow].RichText.Add("               " + Loc.Considered + "  ").Bold = true;
            worksheet.Cells["I" + nextRow].RichText.Add(DisplayTime(consideredTime) + space).Bold = true;
            worksheet.Cells["I" + nextRow].RichText.Add(DisplayTime(balanceTime, true)).Bold = true;

            // Whites the two footer rows plus two more. The returned row is the last of these, so
            // the next worker's header lands there, one blank row below the footer.
            int footerBackgroundRow = nextRow + 2;
            for (int i = row; i <= footerBackgroundRow; i++)
            {
                string rangeRow = "A" + i + ":" + "I" + i;

                worksheet.Cells[rangeRow].Style.Fill.PatternType = ExcelFillStyle.Solid;
                worksheet.Cells[rangeRow].Style.Fill.BackgroundColor.SetColor(Color.White);
            }

            return footerBackgroundRow;
        }

        /// <summary>
        /// Formats minutes as hh:mm with two-digit padding and no cap on hours, so 1500 gives
        /// "25:00" and -75 gives "-01:15". With isSaldo, zero and positive values also get "+", so
        /// 0 gives "+00:00".
        /// </summary>
        private string DisplayTime(int minutes, bool isSaldo = false)
        {
            string sign;
            if (isSaldo)
                sign = minutes < 0 ? "-" : "+";
            else
                sign = minutes < 0 ? "-" : string.Empty;
            return string.Format("{0}{1:D2}:{2:D2}", sign, Math.Abs(minutes) / 60, Math.Abs(minutes) % 60);
        }
    }
}
