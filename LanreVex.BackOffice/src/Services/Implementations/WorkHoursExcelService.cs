/*
 * Builds an .xlsx workbook of attendance records and returns its bytes. ExportToExcel fetches the
 * records, writes a filter header in rows 1–5 and then stacks one block per worker from row 6.
 * Each block is a summary header row, a column header row, one row per record grouped by day, and
 * two footer rows of totals. The next free row is threaded through SetTable, SetExcelData and
 * SetFooterTotals, and each returns it so the following block starts below. The data columns run
 * from A to I.
 */
using OfficeOpenXml.Style;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class WorkHoursExcelService : IWorkHoursExcelService
    {
        private readonly ITimeRecordService _timeRecordService;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IAuthInfo _authInfo;

        public WorkHoursExcelService(ITimeRecordService timeRecordService, IPantheonApiSysParamClient pantheonApiSysParamClient, IAuthInfo authInfo)
        {
            _timeRecordService = timeRecordService;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _authInfo = authInfo;
        }


        /// <summary>
        /// Records whose CalendarId is "200" are left out of the table rows and totals, but the
        /// planned-time sums still read the unfiltered TimeAttendances.
        /// </summary>
        public async Task<byte[]> ExportToExcel(TimeRecordFilterRequest request)
        {
            using (var excel = new OfficeOpenXml.ExcelPackage())
            {
                var worksheet = excel.Workbook.Worksheets.Add("Sheet1");
                var timeRecordsVM = await _timeRecordService.GetAttendanceAsync(request);
                // This runs before an empty Workers list is filled in, so the header's employee
                // list shows only the workers named in the request.
                await SetFilterData(worksheet, request);

                var items = timeRecordsVM.TimeAttendances.Where(s => s.CalendarId != "200");

                if (request.Workers.Count() == 0)
                    request.Workers = items.Select(s => s.Worker).Distinct().ToList();

                // Rows 1–5 belong to the filter header, so the first worker block starts at row 6.
                var row = 6;
                foreach (var item in request.Workers.Where(s => s != null))
                {
                    // Counts each day's plan once by taking PlannedForDayTimeMin from the first
                    // record of each date. For example, three records on Monday and one on
                    // Tuesday, each planned at 480, give 960 rather than 1920.
                    int plannedTime = timeRecordsVM.TimeAttendances.Where(s => s.Worker == item && s.DateStart.HasValue).GroupBy(s => s.DateStart.Value.Date).Select(s => s.FirstOrDefault().PlannedForDayTimeMin).Sum(s => s);
                    // Adds the plan for days that only appear in the planned list; a day is
                    // skipped if a record of this worker already counted above falls on it.
                    plannedTime += timeRecordsVM.PlannedTimeRecords.Where(s => s.Worker == item && s.DateStart.HasValue && !timeRecordsVM.TimeAttendances.Where(x => x.Worker == item && x.DateStart.HasValue && x.DateStart.Value.Date == s.DateStart.Value.Date).Any()).GroupBy(s => s.DateStart.Value.Date).Select(s => s.FirstOrDefault().PlannedForDayTimeMin).Sum(s => s);

                    // Records with no worker are merged into every worker's block, and ordering by
                    // start time makes the later day grouping chronological.
                    var worketItems = items.Where(s => s.Worker == item && s.DateStart.HasValue)
                        .Concat(items.Where(s => s.Worker == null && s.DateStart.HasValue)).OrderBy(x => x.DateStart);

                    // SetTable returns the row after this block, which becomes the next block's
                    // first row.
                    row = SetTable(worksheet, item, worketItems, row, plannedTime);
                }

                worksheet.Cells["A:AZ"].AutoFitColumns();
                worksheet.Column(1).Width = 20;
                worksheet.Column(3).Width = 40;
                worksheet.Column(8).Width = 25;
                worksheet.Column(9).Width = 90;

                return excel.GetAsByteArray();
            }
        }

        /// <summary>
        /// The company text is split on CR and LF with empty lines dropped, and the first two lines
        /// are used, so the text needs at least two non-empty lines or the indexing throws.
        /// </summary>
        private async Task SetFilterData(OfficeOpenXml.ExcelWorksheet ws, TimeRecordFilterRequest request)
        {
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var AcCompanyPrtTextA = sysParams.AcCompanyPrtTextA.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            string line1A = AcCompanyPrtTextA[0];
            string line2A = AcCompanyPrtTextA[1];

            // Pads the second company line out to 64 characters, with at least one space. For
            // example, a 40-character line gets 24 spaces.
            var spaces = (line2A.Length > 64) ? 1 : 64 - line2A.Length;

            // Pads to 84 characters after the label, two spaces and value; a longer value gets a
            // single space.
            var line2Spaces = string.Empty.PadRight(Math.Max(1, 84 - Localizer.Loc.Company.Length - 2 - line1A.Length), ' ');
            var line3Spaces = string.Empty.PadRight(spaces, ' ');
            // Uses the same 84-character rule as line2Spaces for the user label and display name.
            // For example, a 4-character label and a 20-character name give 84 - 4 - 2 - 20 = 58
            // spaces.
            var line4Spaces = string.Empty.PadRight(Math.Max(1, 84 - Localizer.Loc.User.Length - 2 - _authInfo.DisplayName().Length), ' ');
            var displaySpaces = string.Empty.PadRight(108, ' ');

            var FilterStart = "A2"; //Id for first cell (row, column)
            var FilterEnd = "C2"; //Id for the last cell (row, column)
            var FilterRange = FilterStart + ":" + FilterEnd;//Id range

            //Header style setup
            ws.Cells[FilterRange].Merge = true;
            ws.Cells[FilterRange].Style.Font.Size = 15;
            ws.Cells[FilterRange].Style.Font.Bold = true;

            ws.Cells[FilterStart].Value = Localizer.Loc.WorkingTimeRecords;


            // The range is bold, and each rich-text run sets its own Bold, so labels stay bold
            // while the values after them are plain.
            ws.Cells["I1:I4"].Style.Font.Bold = true;
            // The label is written as the cell value, and the runs that follow are appended after
            // it.
            ws.Cells["I1"].Value = Localizer.Loc.Company + "  ";
            ws.Cells["I1"].RichText.Add(line1A).Bold = false;
            ws.Cells["I1"].RichText.Add(line2Spaces + Localizer.Loc.PrintoutDate + " ").Bold = true;
            ws.Cells["I1"].RichText.Add(System.DateTime.Now.ToString(Localizer.Loc.DateTime24Format)).Bold = false;

            // Indents the second company line by 20 spaces under the first.
            ws.Cells["I2"].RichText.Add(string.Empty.PadRight(20, ' ') + line2A).Bold = false;
            ws.Cells["I2"].RichText.Add(line3Spaces + Localizer.Loc.Employees + "  ").Bold = true;
            ws.Cells["I2"].RichText.Add(string.Join(", ", request.Workers)).Bold = false;


            ws.Cells["I3"].Value = Localizer.Loc.User + "  ";
            ws.Cells["I3"].RichText.Add(_authInfo.DisplayName()).Bold = false;
            ws.Cells["I3"].RichText.Add(line4Spaces + Localizer.Loc.WorkObligation + "  ").Bold = true;
            ws.Cells["I3"].RichText.Add(string.Join(", ", request.WorkObligations)).Bold = false;

            ws.Cells["I4"].Value = displaySpaces + Localizer.Loc.DisplayType + "  ";
            ws.Cells["I4"].RichText.Add($"{Localizer.Loc.From} {request.DateStart.ToString(Localizer.Loc.DateFormat)} {Localizer.Loc.To} {request.DateEnd.ToString(Localizer.Loc.DateFormat)}").Bold = false;

            //Background color
            for (int i = 1; i <= 5; i++)
            {
                var BSRange = "A" + i.ToString() + ":I" + i.ToString();
                ws.Cells[BSRange].Style.Fill.PatternType = ExcelFillStyle.Solid;
                ws.Cells[BSRange].Style.Fill.BackgroundColor.SetColor(Color.White);
            }
        }

        /// <summary>
        /// Writes one worker block starting at the given row and returns the first row after the
        /// block's footer.
        /// </summary>
        private int SetTable(OfficeOpenXml.ExcelWorksheet worksheet, string worker, IEnumerable<TimeRecordResponse> items, int row, int plannedTime)
        {
            // Records with no worker never match here, so name and department come from the
            // worker's own first record. If there is none, the name becomes a single space and the
            // department is empty.
            var firstItem = items.FirstOrDefault(s => s.Worker == worker);

            var employeeName = firstItem?.FirstName + ' ' + firstItem?.LastName;

            //Table header
            var headerRowTop = new List<string[]>()
            {
                new string[] { Localizer.Loc.Code + " " + worker , string.Empty, string.Empty,
                            Localizer.Loc.Employee + " " + employeeName , string.Empty, string.Empty,
                            Localizer.Loc.Department +" " + firstItem?.WorkerDept, string.Empty, $"{Localizer.Loc.Planned} {DisplayTime(plannedTime)}" }
            };

            // The end column letter is the array length plus 64 as a code point, so 9 entries give
            // 73, which is "I", and at row 6 the range is A6:I6. This only maps to a single letter
            // for up to 26 columns.
            string topHeaderEnd = char.ConvertFromUtf32(headerRowTop[0].Length + 64) + row.ToString();
            var topHeaderRange = "A" + row.ToString() + ":" + topHeaderEnd;//Id range

            SetExcelHeaders(worksheet, topHeaderRange, headerRowTop);

            var headerRow = new List<string[]>()
            {
                new string[] { Localizer.Loc.Date, Localizer.Loc.Code, Localizer.Loc.WorkObligation, Localizer.Loc.Start, Localizer.Loc.End, Localizer.Loc.Actual, Localizer.Loc.Considered, Localizer.Loc.Department, Localizer.Loc.Note }
            };

            // Column headers go on the row after the summary row, and SetExcelData starts the data
            // one row below them.
            var startRow = row + 1;
            string headerEnd = char.ConvertFromUtf32(headerRow[0].Length + 64) + startRow.ToString();
            var headerRange = "A" + startRow.ToString() + ":" + headerEnd;//Id range

            SetExcelHeaders(worksheet, headerRange, headerRow);

            return SetExcelData(worksheet, items, headerRow, startRow, plannedTime);
        }

        /// <summary>
        /// Loads the header arrays into the range, then fills it orange, draws a thick border
        /// around the whole range and makes the text bold.
        /// </summary>
        private void SetExcelHeaders(OfficeOpenXml.ExcelWorksheet worksheet, string range, List<string[]> headers)
        {
            System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml("#FFC000");

            var cellData = worksheet.Cells[range];
            cellData.LoadFromArrays(headers);
            cellData.Style.Fill.PatternType = ExcelFillStyle.Solid;
            cellData.Style.Fill.BackgroundColor.SetColor(c);
            cellData.Style.Border.BorderAround(ExcelBorderStyle.Thick);
            cellData.Style.Font.Bold = true;
        }

        /// <summary>
        /// Assumes every item has a DateStart, which the caller guarantees by filtering on
        /// HasValue. GroupBy keeps the order in which dates first appear, so start-ordered input
        /// gives the days in chronological order.
        /// </summary>
        private int SetExcelData(OfficeOpenXml.ExcelWorksheet worksheet, IEnumerable<TimeRecordResponse> items, List<string[]> headerRow, int row, int plannedTime)
        {
            var dateGroups = items.GroupBy(x => x.DateStart.Value.Date);
            System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml("#e8ebed");

            row = row + 1;
            // i counts days, not rows, so shading alternates per day: the first day is white and
            // the second grey, whatever the number of rows in each.
            int i = 0;
            foreach (var dateGroup in dateGroups)
            {
                // j marks the first row of a day, the only row that shows the date.
                int j = 1;

                foreach (var item in dateGroup)
                {
                    string CellValue = row.ToString() + ':' + char.ConvertFromUtf32(headerRow[0].Length + 64) + row.ToString();
                    worksheet.Cells["A" + CellValue].Value = (j == 1) ? dateGroup.Key.ToString(Localizer.Loc.DateFormat) : string.Empty;
                    worksheet.Cells["B" + CellValue].Value = item.TypeCode;
                    worksheet.Cells["C" + CellValue].Value = item.TypeName;
                    worksheet.Cells["D" + CellValue].Value = item.DateStart.Value.ToShortTimeString();
                    worksheet.Cells["E" + CellValue].Value = (item.DateEnd.HasValue) ? item.DateEnd.Value.ToShortTimeString() : string.Empty;
                    worksheet.Cells["F" + CellValue].Value = DisplayTime(item.ActualTimeMin);
                    worksheet.Cells["G" + CellValue].Value = DisplayTime(item.ConsideredTimeMin);
                    worksheet.Cells["H" + CellValue].Value = item.CalendarDept;
                    worksheet.Cells["I" + CellValue].Value = item.Note;

                    var backgroundRange = "A" + row.ToString() + ":" + char.ConvertFromUtf32(headerRow[0].Length + 64) + row.ToString();
                    worksheet.Cells[backgroundRange].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    if (i % 2 != 0)
                    {
                        worksheet.Cells[backgroundRange].Style.Fill.BackgroundColor.SetColor(c);
                    }
                    else
                    {
                        worksheet.Cells[backgroundRange].Style.Fill.BackgroundColor.SetColor(Color.White);
                    }

                    j++;
                    row = row + 1;
                }
                i = i + 1;
            }

            // The footer starts on the first row after the last record.
            return SetFooterTotals(worksheet, items, row, plannedTime);
        }

        /// <summary>
        /// Two footer rows hold the per-type totals, the overall actual and considered times, and
        /// the balance of considered minus planned.
        /// </summary>
        private int SetFooterTotals(OfficeOpenXml.ExcelWorksheet worksheet, IEnumerable<TimeRecordResponse> items, int row, int plannedTime)
        {
            // Records with no type code are left out of the per-type text but still count in the
            // overall sums below.
            var typeGroups = items.Where(s => s.TypeCode != null).GroupBy(s => s.TypeCode);
            var actualText = string.Empty;
            var consideredText = string.Empty;
            foreach (var group in typeGroups.OrderBy(s => s.Key))
            {
                var actualSum = group.Sum(s => s.ActualTimeMin);
                var consideredSum = group.Sum(s => s.ConsideredTimeMin);

                // Builds text sorted by type code, e.g. "A 01:30  B 00:45  ".
                actualText += group.Key + ' ' + DisplayTime(actualSum) + "  ";
                consideredText += group.Key + ' ' + DisplayTime(consideredSum) + "  ";
            }

            var sumConsidered = items.Sum(s => s.ConsideredTimeMin);
            var sumActual = items.Sum(s => s.ActualTimeMin);
            // For example, 2250 considered minutes against 2400 planned give -150, which displays
            // as "-02:30".
            var calculateSaldo = sumConsidered - plannedTime;

            var spaceLength = 22;
            var actualSpaces = string.Empty.PadRight(spaceLength, ' ');
            var consiredRow = row + 1;

            //Footer totals
            worksheet.Cells["I" + row.ToString()].Value = actualText;
            worksheet.Cells["I" + row.ToString()].RichText.Add("                     " + Localizer.Loc.Actual + "  ").Bold = true;
            worksheet.Cells["I" + row.ToString()].RichText.Add(DisplayTime(sumActual) + actualSpaces).Bold = false;
            worksheet.Cells["I" + row.ToString()].RichText.Add("     " + Localizer.Loc.Saldo).Bold = true;

            worksheet.Cells["I" + consiredRow.ToString()].Value = consideredText;
            worksheet.Cells["I" + consiredRow.ToString()].RichText.Add("               " + Localizer.Loc.Considered + "  ").Bold = true;
            worksheet.Cells["I" + consiredRow.ToString()].RichText.Add(DisplayTime(sumConsidered) + actualSpaces).Bold = true;
            worksheet.Cells["I" + consiredRow.ToString()].RichText.Add(DisplayTime(calculateSaldo, true)).Bold = true;

            // The returned row becomes the next worker's summary header row, so row + 2 stays as
            // one blank white row between blocks.
            var footeRowEnd = row + 3;

            //Background color
            for (int i = row; i <= footeRowEnd; i++)
            {
                var BSRange = "A" + i.ToString() + ":I" + i.ToString();
                worksheet.Cells[BSRange].Style.Fill.PatternType = ExcelFillStyle.Solid;
                worksheet.Cells[BSRange].Style.Fill.BackgroundColor.SetColor(Color.White);
            }

            return footeRowEnd;
        }

        /// <summary>
        /// Formats minutes as hours and minutes, e.g. 135 gives "02:15" and -75 gives "-01:15".
        /// Hours are not capped, so 6000 gives "100:00".
        /// </summary>
        private string DisplayTime(int minutes, bool isSaldo = false)
        {
            string sign;
            if (isSaldo)
            {
                // A balance always carries a sign, so zero shows as "+00:00".
                sign = (minutes < 0) ? "-" : "+";
            }
            else
            {
                sign = (minutes < 0) ? "-" : string.Empty;
            }
            return $"{sign}{Math.Abs(minutes) / 60:D2}:{Math.Abs(minutes) % 60:D2}";
        }


    }
}
