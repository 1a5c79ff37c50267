/*
 * Builds a landscape A4 PDF of time records with iTextSharp and returns its bytes. GeneratePdf
 * copies the request into instance fields and opens a document on a memory stream. It then writes
 * a shared header block, followed by either one table per worker with per-type totals or a single
 * attendance table with one summary row per worker. Finally it closes the document and returns the
 * bytes. Every table helper appends straight to the shared _document field, so helpers only work
 * between GetPdfWriter opening it and the Close call, and content appears in the order they are
 * called.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using SELTATIX.Exports.Helpers;
using SELTATIX.Exports.Interfaces;
using SELTATIX.Exports.Models;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SELTATIX.Exports.Services
{
    /// <summary>
    /// Each GeneratePdf call fills the fields below, and the helpers read them. So one instance
    /// renders one document at a time, and a later call replaces the earlier call's state.
    /// </summary>
    public class TimeRecordPdfExportService : ITimeRecordPdfExportService
    {
        /// <summary>
        /// Used as MultipliedLeading, so a paragraph's line height equals one times its font size.
        /// </summary>
        private readonly float _textLeadingSmall = 1.0f;
        /// <summary>
        /// The pale fill for shaded body rows and the default background of total cells. silverGray
        /// is used for the thin borders around the totals.
        /// </summary>
        private readonly BaseColor lightGray = new BaseColor(229, 229, 229);
        private readonly BaseColor silverGray = new BaseColor(192, 192, 192);

        /// <summary>
        /// Entries with this CalendarId are left out of printed rows and of actual and considered
        /// sums. They still feed the planned-time sums.
        /// </summary>
        private const string CalendarCodePlan = "200";
        /// <summary>
        /// Name of the grid setting that decides whether the cost-carrier column shows a header and
        /// values.
        /// </summary>
        private const string FormGridColumnNameCostDrv = "CostDrv";

        /// <summary>
        /// Set by InitializeFonts on each GeneratePdf call, before any cell is built. All cell
        /// helpers read these fields.
        /// </summary>
        private Font _textFontSmall;
        private Font _textFontSmallBold;
        private Font _textFont;
        private Font _textFontBold;
        private Font _mediumFont;
        private Font _mediumFontBold;
        private Font _largeFontBold;
        private Font _whiteFont;

        /// <summary>
        /// Created and opened by GetPdfWriter and closed in GeneratePdf. Every Set* method adds to
        /// it directly.
        /// </summary>
        private Document _document;

        /// <summary>
        /// Filter, grid settings, names and header texts of the current request. Missing lists and
        /// strings become empty in GeneratePdf, so later joins and lookups need no null checks. The
        /// filter itself is used as given.
        /// </summary>
        private ExportFilterRequest _filterModel;
        private IEnumerable<ExportUserGridSettings> _gridSettings;
        private List<string> _workerNames;
        private string _companyInfo;
        private string _userDisplayName;

        /// <summary>
        /// Runs the whole export. Fonts must exist before the writer and header are created, and
        /// the document must be closed before its bytes are read. Both paths share the header
        /// written by SetHeader.
        /// </summary>
        public byte[] GeneratePdf(TimeRecordPdfExportRequest request)
        {
            _filterModel = request.FilterRequest;
            _gridSettings = request.GridSettings ?? new List<ExportUserGridSettings>();
            _workerNames = request.WorkerNames ?? new List<string>();
            _companyInfo = request.CompanyInfo ?? string.Empty;
            _userDisplayName = request.UserDisplayName ?? string.Empty;

            // Fonts are loaded from the request's base path, so each export can point to its own
            // font files.
            InitializeFonts(request.BasePath);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Also creates and opens _document. Nothing may be added before this call.
                PdfWriter writer = GetPdfWriter(memoryStream);

                SetHeader();

                // The time-record path prints one table per worker. The attendance path prints a
                // single table over all entries.
                if (!_filterModel.IsAttendanceReport)
                {
                    // The deferred query hides plan-calendar entries from the worker list and from
                    // printed rows. Planned time below still reads the unfiltered
                    // request.TimeAttendances.
                    var timeAttendances = request.TimeAttendances.Where(s => s.CalendarId != CalendarCodePlan);
                    var workers = _filterModel.Workers;
                    // An empty worker filter, or one whose first entry is empty, means all
                    // workers. The list is then taken from the non-plan entries, distinct and
                    // sorted.
                    if (workers == null || workers.Count == 0 || string.IsNullOrEmpty(workers.FirstOrDefault()))
                    {
                        workers = timeAttendances.Select(s => s.Worker).Distinct().OrderBy(w => w).ToList();
                    }
                    // Null workers are skipped. The list is sorted again because a worker filter
                    // from the request keeps its own order.
                    foreach (var worker in workers.Where(s => s != null).OrderBy(w => w))
                    {
                        // Checks only whether the worker has at least one entry matching the
                        // work-obligation filter. An empty filter list, or one containing an empty
                        // string, matches any TypeCode. The rows printed later are not filtered by
                        // work obligation.
                        var firstRow = request.TimeAttendances.Where(x => x.Worker == worker && (_filterModel.WorkObligations == null || _filterModel.WorkObligations.Count == 0 || _filterModel.WorkObligations.Contains(string.Empty) || _filterModel.WorkObligations.Contains(x.TypeCode))).FirstOrDefault();
                        if (firstRow != null)
                        {
                            // Takes the planned minutes of the first entry of each calendar day,
                            // so several entries on one day count once. For example, two Monday
                            // entries with 480 and one Tuesday entry with 480 give 960, not 1440.
                            // Entries without a DateStart are ignored.
                            int plannedTime = request.TimeAttendances.Where(s => s.Worker == worker && s.DateStart != null).GroupBy(s => s.DateStart.Value.Date).Select(s => s.FirstOrDefault()?.PlannedForDayTimeMin ?? 0).Sum(s => s);
                            // Adds the planned minutes of days on which the entries counted above
                            // hold no entry, again once per day. Both PlannedTimeRecords and the
                            // day check are limited to this worker.
                            plannedTime += request.PlannedTimeRecords.Where(s => s.Worker == worker && s.DateStart != null && !request.TimeAttendances.Where(x => x.Worker == worker && x.DateStart != null && x.DateStart.Value.Date == s.DateStart.Value.Date).Any()).GroupBy(s => s.DateStart.Value.Date).Select(s => s.FirstOrDefault().PlannedForDayTimeMin).Sum(s => s);

                            // Entries with a null Worker are appended to every worker's table.
                            // Only dated entries are kept, which GetSubtablePartData needs because
                            // it reads DateStart.Value.
                            var items = timeAttendances.Where(s => s.Worker == worker && s.DateStart != null).Concat(timeAttendances.Where(s => s.Worker == null && s.DateStart != null));
                            this.SetTable(worker, items, plannedTime);
                        }
                    }
                }
                else
                {
                    SetAttendanceTable(request.TimeAttendances);
                }

                // Closing the document writes the rest of the PDF into the stream. Reading the
                // bytes before this would give an incomplete file.
                _document.Close();
                return GetByteArray(memoryStream, writer);
            }
        }

        /// <summary>
        /// Three sizes with normal and bold weights: 6.5 for total cells, 7.7 for body and note
        /// cells, 11 and 16 for the title block. The 7-point font is used for the module name on
        /// its black background.
        /// </summary>
        private void InitializeFonts(string basePath)
        {
            _textFontSmall = FontHelper.GetUnicodeFont(basePath, 6.5f, Font.NORMAL);
            _textFontSmallBold = FontHelper.GetUnicodeFont(basePath, 6.5f, Font.BOLD);
            _textFont = FontHelper.GetUnicodeFont(basePath, 7.7f, Font.NORMAL);
            _textFontBold = FontHelper.GetUnicodeFont(basePath, 7.7f, Font.BOLD);
            _mediumFont = FontHelper.GetUnicodeFont(basePath, 11f, Font.NORMAL);
            _mediumFontBold = FontHelper.GetUnicodeFont(basePath, 11f, Font.BOLD);
            _largeFontBold = FontHelper.GetUnicodeFont(basePath, 16f, Font.BOLD);
            _whiteFont = FontHelper.GetUnicodeFont(basePath, 7f, Font.NORMAL, true);
        }

        /// <summary>
        /// Builds the worker caption row. Widths 2, 2, 2 and 4 sum to 10, like the column headers.
        /// The name and department come from the first item. When the worker has no own entries,
        /// that item is a null-worker entry.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetFirstRow(string worker, IEnumerable<ExportTimeRecordResponse> items)
        {
            var item = items.FirstOrDefault();
            var fullName = item?.FirstName + " " + item?.LastName;
            return new List<PrintDocumentTableHeader>()
            {
                new PrintDocumentTableHeader { Name = $"{Loc.Code}:  {worker}", Width = 2, IsColored = false },
                new PrintDocumentTableHeader { Name = $"{Loc.Worker}:  {fullName}", Width = 2, IsColored = false },
                new PrintDocumentTableHeader { Name = $"{Loc.Department}:  {item?.WorkerDept}", Width = 2, IsColored = false },
                new PrintDocumentTableHeader { Name = string.Empty, Width = 4, IsColored = false },
            };
        }

        /// <summary>
        /// Eleven column headers whose widths sum to 10. The last header carries the planned total,
        /// e.g. 480 minutes shows as "08:00". SetTableData calls this with 0 only to reuse the
        /// widths.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetHeaders(int plannedTime)
        {
            // A missing CostDrv setting counts as visible. Only an explicit setting with IsVisible
            // false blanks the header. GetSubtablePartData applies the same rule to the values.
            var costDrvColumn = _gridSettings.FirstOrDefault(s => s.ColumnName == FormGridColumnNameCostDrv);
            bool costDrvColumnIsVisible = costDrvColumn == null || costDrvColumn.IsVisible;

            return new List<PrintDocumentTableHeader>()
            {
                new PrintDocumentTableHeader { Name = Loc.Date, Width = 0.8f },
                new PrintDocumentTableHeader { Name = Loc.Code, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.WorkObligation, Width = 1.5f },
                new PrintDocumentTableHeader { Name = Loc.TaBegin, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.TaEnd, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.ActualHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.ConsideredHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.Department, Width = 1f },
                new PrintDocumentTableHeader { Name = costDrvColumnIsVisible ? Loc.CostCarrier : string.Empty, Width = 0.7f },
                new PrintDocumentTableHeader { Name = Loc.Note, Width = 2.3f },
                new PrintDocumentTableHeader { Name = $"{Loc.Planned} {DisplayTime(plannedTime)}", Width = 1.2f, IsRightAlligned = true },
            };
        }

        /// <summary>
        /// Produces one row of eleven strings per entry, ordered by start. The count must match the
        /// GetHeaders columns so cells wrap into rows correctly. The last cell stays empty under
        /// the planned header.
        /// </summary>
        private IEnumerable<IEnumerable<string>> GetSubtablePartData(IEnumerable<ExportTimeRecordResponse> items)
        {
            var data = new List<List<string>>();
            var costDrvColumn = _gridSettings.FirstOrDefault(s => s.ColumnName == FormGridColumnNameCostDrv);
            bool costDrvColumnIsVisible = costDrvColumn == null || costDrvColumn.IsVisible;
            // DateStart.Value requires every item to be dated, which the caller guarantees. Date
            // format comes from the localizer. Times use the current culture's short time.
            foreach (var item in items.OrderBy(s => s.DateStart).ToList())
            {
                var row = new List<string>()
                {
                    item.DateStart.Value.ToString(Loc.DateFormat), item.TypeCode, item.TypeName,
                    item.DateStart.Value.ToShortTimeString(),
                    item.DateEnd?.ToShortTimeString() ?? string.Empty,
                    DisplayTime(item.ActualTimeMin),
                    DisplayTime(item.ConsideredTimeMin), item.CalendarDept,
                    costDrvColumnIsVisible ? item.CostDrv : string.Empty,
                    item.Note,
                    string.Empty
                };
                data.Add(row);

            }
            return data;
        }

        /// <summary>
        /// Returns one "CODE: hh:mm" entry per TypeCode in code order, then two closing entries. In
        /// the actual list these are the actual total and the saldo label. In the considered list
        /// they are the considered total and the saldo value. Both lists therefore have the same
        /// length, and the label sits above the value.
        /// </summary>
        private IEnumerable<string> GetTotals(IEnumerable<ExportTimeRecordResponse> items, bool isConsidered, int plannedTime)
        {
            var totals = new List<string>();
            // An empty list makes SetTableTotals build a one-column inner table with no cells.
            // SetTable returns early for empty items, so this path does not arise there.
            if (!items.Any())
            {
                return totals;
            }
            int timeSpan = 0;
            // Entries with a null TypeCode get no per-code entry but still count in the totals
            // below.
            foreach (var item in items.Where(s => s.TypeCode != null).GroupBy(s => s.TypeCode).OrderBy(s => s.Key))
            {
                var actualTimeMin = item.Sum(s => s.ActualTimeMin);
                var consideredTimeMin = item.Sum(s => s.ConsideredTimeMin);
                if (isConsidered)
                {
                    timeSpan += consideredTimeMin;
                    var sum = item.Key + (consideredTimeMin < 0 ? ": -" + DisplayTime(Math.Abs(consideredTimeMin)) : ": " + DisplayTime(Math.Abs(consideredTimeMin)));
                    totals.Add(sum);
                }
                else
                {
                    timeSpan += actualTimeMin;
                    var sum = item.Key + ": " + DisplayTime(actualTimeMin);
                    totals.Add(sum);
                }
            }

            // Saldo is considered minus planned. For example, codes with 90 and 30 considered
            // minutes against 150 planned give "Considered: 02:00" and "-00:30".
            if (isConsidered)
            {
                var totalTime = items.Sum(s => s.ConsideredTimeMin);
                var totalSaldo = totalTime - plannedTime;
                totals.Add($"{Loc.Considered}: {DisplayTime(totalTime)}");
                totals.Add($"{DisplayTime(totalSaldo)}");
            }
            else
            {
                totals.Add($"{Loc.Actual}: {DisplayTime(items.Sum(s => s.ActualTimeMin))}");
                totals.Add(Loc.Saldo);
            }

            return totals;
        }

        /// <summary>
        /// Emits, in order, the caption row with 20 points of space before it, the column headers,
        /// the body rows and the two totals rows. Nothing is printed for a worker without items.
        /// </summary>
        private void SetTable(string worker, IEnumerable<ExportTimeRecordResponse> items, int plannedTime)
        {
            if (items.Count() == 0)
            {
                return;
            }
            this.SetHeaders(GetFirstRow(worker, items), 20);
            this.SetHeaders(GetHeaders(plannedTime), 0);
            SetTableData(items);
            SetTimeRecordTotals(items, plannedTime);
        }

        /// <summary>
        /// Each row's strings become body cells. A PdfPTable with eleven columns starts a new row
        /// after every eleventh cell.
        /// </summary>
        private void SetTableData(IEnumerable<ExportTimeRecordResponse> items)
        {
            var table = GetTable(GetHeaders(0), 0, 0);

            // Counts from 1, so the second, fourth and later rows are shaded. Only the last row
            // gets a bottom border.
            var i = 1;
            var subItems = GetSubtablePartData(items);
            var count = subItems.Count();
            foreach (var subrow in subItems)
            {
                foreach (var item in subrow)
                {
                    table.AddCell(GetBodyCell(text: item, borderBottom: i == count, isColored: i % 2 == 0));
                }
                i++;
            }

            _document.Add(table);
        }

        /// <summary>
        /// Actual totals go first, then considered totals, so the saldo label lands directly above
        /// the saldo value.
        /// </summary>
        private void SetTimeRecordTotals(IEnumerable<ExportTimeRecordResponse> items, int plannedTime)
        {
            SetTableTotals(GetTotals(items, false, plannedTime), false);
            SetTableTotals(GetTotals(items, true, plannedTime), true);
        }

        /// <summary>
        /// Lays out a totals list as a two-cell row. The left cell is an empty shaded strip. The
        /// right cell holds an inner table with one column per entry.
        /// </summary>
        private void SetTableTotals(IEnumerable<string> items, bool isConsidered)
        {
            var count = items.Count();
            var widths = new float[] { 4, 6 };
            if (count > 10)
            {
                widths = new float[] { 1, 9 };
            }
            // Each entry takes 15% of the width, capped at 100%, e.g. 4 entries → 60%, and the
            // inner table is right-aligned so the totals end under the last columns. Above 10
            // entries the empty left column shrinks from 4/10 to 1/10.
            var percentTotal = Math.Min(15 * count, 100);
            var table = new PdfPTable(widths) { WidthPercentage = 100, SpacingBefore = 0, SpacingAfter = 0 };
            table.AddCell(new PdfPCell { Border = Rectangle.TOP_BORDER, BorderColor = silverGray, BackgroundColor = lightGray });
            // HorizontalAlignment 2 is right alignment. A count of 0 still needs one column
            // because PdfPTable needs at least one.
            var innerTable = new PdfPTable(count == 0 ? 1 : count) { WidthPercentage = percentTotal, SpacingBefore = 0, SpacingAfter = 0, HorizontalAlignment = 2 };
            // The second-to-last entry, the "Actual:" or "Considered:" total, is right-aligned
            // (2). All others are centred (1).
            foreach (var (value, i) in items.Select((value, i) => (value, i)))
            {
                if (isConsidered)
                {
                    // Considered row: the last two entries get the darker fill, and only the total
                    // is bold.
                    innerTable.AddCell(GetTotalBodyCell(value, count - 2 == i ? 2 : 1, count - 1 == i || count - 2 == i, count - 2 == i));
                }
                else
                {
                    // Actual row: only the saldo label gets the darker fill, and the total and the
                    // label are bold.
                    innerTable.AddCell(GetTotalBodyCell(value, count - 2 == i ? 2 : 1, count - 1 == i, count - 1 == i || count - 2 == i));
                }
            }

            var cell = new PdfPCell();
            cell.AddElement(innerTable);
            cell.Border = Rectangle.TOP_BORDER;
            cell.BorderColor = silverGray;
            cell.BorderWidth = 0.1f;
            cell.BackgroundColor = lightGray;
            cell.Padding = 0;
            table.AddCell(cell);

            _document.Add(table);
        }

        /// <summary>
        /// Attendance layout: one header row, then the body rows, then a totals row built from the
        /// same per-worker sums.
        /// </summary>
        private void SetAttendanceTable(IEnumerable<ExportTimeRecordResponse> items)
        {
            SetHeaders(GetAttendanceHeaders(), 20);
            SetAttendanceTableData(items);
        }

        /// <summary>
        /// Ten columns whose widths sum to 10. GetTotalsRow repeats these widths so its values line
        /// up. The status column is titled only when the filter covers a single day.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetAttendanceHeaders()
        {
            return new List<PrintDocumentTableHeader>()
            {
                new PrintDocumentTableHeader { Name = Loc.Code, Width = 1f },
                new PrintDocumentTableHeader { Name = Loc.LastnameAndFirstname, Width = 1.2f },
                new PrintDocumentTableHeader { Name = Loc.Department, Width = 1.2f },
                new PrintDocumentTableHeader { Name = _filterModel.DateStart.Date == _filterModel.DateEnd.Date ? Loc.CurrentStatus : string.Empty, Width = 1.1f },
                new PrintDocumentTableHeader { Name = Loc.PlannedHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.ActualHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.ConsideredHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.AbsenceHoursShort, Width = 0.5f },
                new PrintDocumentTableHeader { Name = Loc.Saldo, Width = 0.5f, IsRightAlligned = true },
                new PrintDocumentTableHeader { Name = Loc.Note, Width = 3f },
            };
        }

        /// <summary>
        /// The column alignment comes from the matching header, so only the saldo column is
        /// right-aligned. Each row must have exactly ten strings for ElementAt to find a header.
        /// </summary>
        private void SetAttendanceTableData(IEnumerable<ExportTimeRecordResponse> items)
        {
            var table = this.GetTable(this.GetAttendanceHeaders(), 0, 0);

            var i = 1;
            var subItems = GetAttendanceSubtablePartData(items);
            var count = subItems.Data.Count();
            foreach (var subrow in subItems.Data)
            {
                var colI = 0;
                var headers = this.GetAttendanceHeaders();
                foreach (var item in subrow)
                {
                    var alighnment = headers.ElementAt(colI).IsRightAlligned ? 2 : 0;
                    table.AddCell(GetBodyCell(text: item, horizontalAlignment: alighnment, borderBottom: i == count, isColored: i % 2 == 0));
                    colI++;
                }
                i++;
            }

            _document.Add(table);
            // The totals row is a separate table added after the body, with no spacing before it.
            SetHeaders(GetTotalsRow(subItems), 0);
        }

        /// <summary>
        /// Holds the attendance rows together with the column sums that GetTotalsRow prints under
        /// them.
        /// </summary>
        private class AttendanceData
        {
            public IEnumerable<IEnumerable<string>> Data { get; set; }
            public int TotalPlanned { get; set; }
            public int TotalActual { get; set; }
            public int TotalConsidered { get; set; }
            public int TotalAbsence { get; set; }
        }

        /// <summary>
        /// Builds one row per non-empty worker code in code order and adds each row's minutes to
        /// the grand totals. Entries with an empty worker are neither listed nor counted.
        /// </summary>
        private AttendanceData GetAttendanceSubtablePartData(IEnumerable<ExportTimeRecordResponse> items)
        {
            var data = new List<List<string>>();
            var workers = items.Where(s => !string.IsNullOrEmpty(s.Worker)).GroupBy(s => s.Worker).OrderBy(g => g.Key);
            int totalPlanned = 0, totalActual = 0, totalConsidered = 0, totalAbsence = 0;
            foreach (var worker in workers)
            {
                // The first entry without an end, if any, supplies the current status. The status
                // is shown only for single-day filters.
                var lastStatus = worker.Where(s => s.DateEnd == null).FirstOrDefault();
                // One planned value per calendar day, as in GeneratePdf. Plan-calendar entries are
                // included here.
                int plannedTime = worker.Where(s => s.DateStart != null).GroupBy(s => s.DateStart.Value.Date).Select(s => s.FirstOrDefault()?.PlannedForDayTimeMin ?? 0).Sum(s => s);
                // Actual and considered minutes skip plan-calendar entries. Absence minutes are
                // summed from ActualTimeMin of absence entries without that calendar check.
                int actualTimeSpan = items.Where(s => s.Worker == worker.Key && s.CalendarId != CalendarCodePlan).Sum(s => s.ActualTimeMin);
                int consideredTimeSpan = items.Where(s => s.Worker == worker.Key && s.CalendarId != CalendarCodePlan).Sum(s => s.ConsideredTimeMin);
                int absenceTimeSpan = items.Where(s => s.Worker == worker.Key && s.IsAbsence).Sum(s => s.ActualTimeMin);
                // For example, 510 considered and 480 planned give "+00:30", and 450 considered
                // give "-00:30".
                var saldo = consideredTimeSpan - plannedTime;
                // The name is written last name first here, unlike the time-record caption.
                // Department and note come from the worker's first entry.
                var row = new List<string> { worker.Key, worker.FirstOrDefault().LastName + " " + worker.FirstOrDefault().FirstName, worker.FirstOrDefault().WorkerDept, _filterModel.DateStart.Date == _filterModel.DateEnd.Date ? lastStatus?.CurrentStatusName : string.Empty,
                    DisplayTime(plannedTime), DisplayTime(actualTimeSpan), DisplayTime(consideredTimeSpan), DisplayTime(absenceTimeSpan), DisplayTime(saldo, true), worker.FirstOrDefault().Note };
                data.Add(row);
                totalPlanned += plannedTime;
                totalActual += actualTimeSpan;
                totalConsidered += consideredTimeSpan;
                totalAbsence += absenceTimeSpan;
            }
            return new AttendanceData { Data = data, TotalPlanned = totalPlanned, TotalActual = totalActual, TotalConsidered = totalConsidered, TotalAbsence = totalAbsence };
        }

        /// <summary>
        /// The ten cells match GetAttendanceHeaders widths. Only the planned, actual, considered
        /// and absence columns carry values.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetTotalsRow(AttendanceData data)
        {
            return new List<PrintDocumentTableHeader>()
            {
                new PrintDocumentTableHeader { Name = string.Empty, Width = 1f, IsColored = false},
                new PrintDocumentTableHeader { Name = string.Empty, Width = 1.2f, IsColored = false},
                new PrintDocumentTableHeader { Name = string.Empty, Width = 1.2f, IsColored = false},
                new PrintDocumentTableHeader { Name = string.Empty, Width = 1.1f, IsColored = false},
                new PrintDocumentTableHeader { Name = DisplayTime(data.TotalPlanned), Width = 0.5f, IsColored = false },
                new PrintDocumentTableHeader { Name = DisplayTime(data.TotalActual), Width = 0.5f, IsColored = false },
                new PrintDocumentTableHeader { Name = DisplayTime(data.TotalConsidered), Width = 0.5f, IsColored = false },
                new PrintDocumentTableHeader { Name = DisplayTime(data.TotalAbsence), Width = 0.5f, IsColored = false },
                new PrintDocumentTableHeader { Name = string.Empty, Width = 0.5f, IsColored = false},
                new PrintDocumentTableHeader { Name = string.Empty, Width = 3f, IsColored = false},
            };
        }

        /// <summary>
        /// A4 turned to landscape. The writer must be attached and the document opened before any
        /// element is added.
        /// </summary>
        private PdfWriter GetPdfWriter(MemoryStream memoryStream)
        {
            _document = new Document(PageSize.A4.Rotate());
            // Margins are left 55, right 28, top 22 and bottom 22 points.
            _document.SetMargins(55, 28, 22, 22);

            var writer = PdfWriter.GetInstance(_document, memoryStream);
            // Keeps the memory stream open when the document closes, so GetByteArray can still
            // read it.
            writer.CloseStream = false;
            _document.Open();

            return writer;
        }

        /// <summary>
        /// ToArray copies the whole buffer regardless of Position, so the bytes are complete once
        /// the document is closed.
        /// </summary>
        private byte[] GetByteArray(MemoryStream memoryStream, PdfWriter writer)
        {
            var bytes = memoryStream.ToArray();
            memoryStream.Position = 0;
            memoryStream.Dispose();
            writer.Close();

            return bytes;
        }

        /// <summary>
        /// Two-column table with widths 4 and 6. Cells fill row by row: module name and an empty
        /// cell, then document title and the notes block.
        /// </summary>
        private void SetHeader()
        {
            var descriptor = GetDescriptor();
            var notesList = GetNotes();

            float moduleLineWidth = descriptor.ModuleLineWidth;
            PdfPTable table = new PdfPTable(new float[] { moduleLineWidth, 10 - moduleLineWidth }) { WidthPercentage = 100 };
            SetModuleName(table, descriptor);
            SetDocumentName(table, descriptor);
            SetNotes(table, notesList);

            _document.Add(table);
        }

        /// <summary>
        /// The title depends on the report kind. Description is not set here, so SetDocumentName
        /// prints it as given by the descriptor.
        /// </summary>
        private PrintDocumentDescriptor GetDescriptor()
        {
            return new PrintDocumentDescriptor
            {
                ModuleLineWidth = 4,
                ModuleName = $"{Loc.Staff} | {Loc.TimeRecord}",
                DocumentName = _filterModel.IsAttendanceReport ? Loc.Attendance : Loc.WorkingTimeRecords,
            };
        }

        /// <summary>
        /// Order matters. SetNotes reads entries by index, putting 0 and 2 on the left and 1, 3, 4
        /// and 5 on the right. Fewer than six entries would make ElementAt throw.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetNotes()
        {
            var notesList = new List<PrintDocumentNote>();

            notesList.Add(new PrintDocumentNote { Name = Loc.Company, Description = _companyInfo });
            notesList.Add(new PrintDocumentNote { Name = Loc.PrintoutDate, Description = DateTime.Now.ToString(Loc.DateTime24Format) });
            notesList.Add(new PrintDocumentNote { Name = Loc.User, Description = _userDisplayName });
            notesList.Add(new PrintDocumentNote { Name = Loc.Employees, Description = string.Join(", ", _workerNames) });
            notesList.Add(new PrintDocumentNote { Name = _filterModel.IsAttendanceReport ? Loc.CurrentStatus : Loc.WorkObligation, Description = string.Join(", ", _filterModel.WorkObligations ?? new List<string>()) });
            // The printout date above uses local time. This entry shows the filter range with the
            // localized date format.
            notesList.Add(new PrintDocumentNote { Name = Loc.DisplayType, Description = $"{Loc.From} {_filterModel.DateStart.ToString(Loc.DateFormat)} {Loc.To} {_filterModel.DateEnd.ToString(Loc.DateFormat)}" });

            return notesList;
        }

        /// <summary>
        /// Black bar with the module name upper-cased in the 7-point font. The second cell
        /// completes the first table row.
        /// </summary>
        private void SetModuleName(PdfPTable table, PrintDocumentDescriptor descriptor)
        {
            var cell = new PdfPCell { HorizontalAlignment = 0 };
            cell.BackgroundColor = BaseColor.Black;
            cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER;
            cell.Phrase = new Phrase(descriptor?.ModuleName.ToUpperInvariant(), _whiteFont);
            table.AddCell(cell);

            // Empty cell filling the second column next to the module name.
            table.AddCell(new PdfPCell { HorizontalAlignment = 0, Border = 0, BorderWidthTop = 1 });
        }

        /// <summary>
        /// Title in 16-point bold, followed after two line breaks by the descriptor's description
        /// in 11-point.
        /// </summary>
        private void SetDocumentName(PdfPTable table, PrintDocumentDescriptor descriptor)
        {
            var phrase = new Paragraph(10);
            phrase.Add(new Phrase(descriptor?.DocumentName, _largeFontBold));
            phrase.Add(new Phrase(Environment.NewLine + Environment.NewLine + descriptor?.Description, _mediumFont));
            var cell = new PdfPCell { Border = 0, PaddingTop = 20 };
            cell.AddElement(phrase);
            table.AddCell(cell);
        }

        /// <summary>
        /// Notes are split into two nested two-column tables: company and user on the left;
        /// printout date, employees, filter list and range on the right.
        /// </summary>
        private void SetNotes(PdfPTable table, IEnumerable<PrintDocumentNote> notesList)
        {
            var mainCell = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 5 };

            var leftPart = new PdfPCell();
            leftPart.Border = 0;
            leftPart.Padding = 0;

            PdfPTable leftTable = new PdfPTable(2) { WidthPercentage = 100 };
            leftTable.AddCell(AddNoteTitleCell(notesList.ElementAt(0).Name));
            leftTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(0).Description));
            leftTable.AddCell(AddNoteTitleCell(notesList.ElementAt(2).Name));
            leftTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(2).Description));
            leftPart.AddElement(leftTable);

            var rightPart = new PdfPCell();
            rightPart.Border = 0;
            rightPart.Padding = 0;
            PdfPTable rightTable = new PdfPTable(2) { WidthPercentage = 100 };
            rightTable.AddCell(AddNoteTitleCell(notesList.ElementAt(1).Name));
            rightTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(1).Description));
            rightTable.AddCell(AddNoteTitleCell(notesList.ElementAt(3).Name));
            rightTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(3).Description));
            rightTable.AddCell(AddNoteTitleCell(notesList.ElementAt(4).Name));
            rightTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(4).Description));
            rightTable.AddCell(AddNoteTitleCell(notesList.ElementAt(5).Name));
            rightTable.AddCell(AddNoteDescriptionCell(notesList.ElementAt(5).Description));
            rightPart.AddElement(rightTable);

            mainCell.AddCell(leftPart);
            mainCell.AddCell(rightPart);

            var c = new PdfPCell();
            c.Border = 0;
            c.Padding = 0;
            c.AddElement(mainCell);
            table.AddCell(c);
        }

        /// <summary>
        /// Note labels are bold and right-aligned, so they sit against the left-aligned values in
        /// the next column.
        /// </summary>
        private PdfPCell AddNoteTitleCell(string text)
        {
            var cell = new PdfPCell(new Paragraph(new Chunk(text, _textFontBold)));
            cell.Border = 0;
            cell.BorderWidth = 0;
            cell.Padding = 2;
            cell.HorizontalAlignment = 2;
            return cell;
        }

        private PdfPCell AddNoteDescriptionCell(string text)
        {
            var cell = new PdfPCell(new Paragraph(new Chunk(text, _textFont)));
            cell.Border = 0;
            cell.BorderWidth = 0;
            cell.Padding = 2;
            cell.HorizontalAlignment = 0;
            return cell;
        }

        /// <summary>
        /// Builds a one-row table whose column widths come from the headers themselves. It serves
        /// for captions, column headers and the attendance totals.
        /// </summary>
        private void SetHeaders(IEnumerable<PrintDocumentTableHeader> headers, int spacingBefore = 20)
        {
            var table = GetTable(headers, spacingBefore);
            foreach (var h in headers)
            {
                table.AddCell(GetHeaderCell(h));
            }

            _document.Add(table);
        }

        /// <summary>
        /// Widths are relative, so only their ratios matter. The column count equals the number of
        /// headers.
        /// </summary>
        private PdfPTable GetTable(IEnumerable<PrintDocumentTableHeader> headers, int spacingBefore, int spacingAfter = 0)
        {
            return new PdfPTable(headers.Select(q => q.Width).ToArray()) { WidthPercentage = 100, SpacingBefore = spacingBefore, SpacingAfter = spacingAfter };
        }

        /// <summary>
        /// VerticalAlignment 5 is middle. Coloured headers get a gray fill and a bottom rule.
        /// Others are white with only the top rule.
        /// </summary>
        private PdfPCell GetHeaderCell(PrintDocumentTableHeader header)
        {
            var cell = new PdfPCell(new Paragraph(header.Name, _textFontBold));
            cell.Border = 0;
            cell.BorderWidthTop = 0.2f;
            cell.BorderWidthBottom = header.IsColored ? 0.2f : 0;
            cell.BackgroundColor = header.IsColored ? BaseColor.LightGray : BaseColor.White;
            cell.HorizontalAlignment = header.IsRightAlligned ? 2 : 0;
            cell.VerticalAlignment = 5;
            cell.MinimumHeight = 16;
            return cell;
        }

        /// <summary>
        /// Content is added with AddElement, so the paragraph's own alignment decides the layout.
        /// That is why the same alignment is set on both the cell and the paragraph.
        /// </summary>
        private PdfPCell GetBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, Font font = null, bool isColored = false)
        {
            var cell = new PdfPCell();
            cell.Border = 0;
            cell.HorizontalAlignment = horizontalAlignment;
            cell.VerticalAlignment = 5;
            cell.PaddingTop = 1;
            cell.PaddingBottom = 3;
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            cell.BackgroundColor = isColored ? lightGray : BaseColor.White;
            cell.AddElement(new Paragraph(text, font ?? _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

            return cell;
        }

        /// <summary>
        /// The darker fill marks the emphasised totals. The default fill matches the strip beside
        /// the inner table.
        /// </summary>
        private PdfPCell GetTotalBodyCell(string text, int horizontalAlignment = 0, bool isColored = false, bool isBolded = false)
        {
            var cell = new PdfPCell();
            cell.Border = Rectangle.TOP_BORDER;
            cell.BorderColor = silverGray;
            cell.HorizontalAlignment = horizontalAlignment;
            cell.VerticalAlignment = 5;
            cell.BorderWidth = 0.1f;
            cell.BorderWidthRight = 0.1f;
            cell.BorderWidthTop = 0f;
            cell.BackgroundColor = isColored ? BaseColor.LightGray : lightGray;

            // Only the first two space-separated parts are shown: the first in the regular or bold
            // small font, the second always regular. For example, "A: -00:30" renders as "A:" and
            // " -00:30". Any further parts are dropped.
            var values = text.Split(' ');
            var value = values[0];
            var paragraph = new Paragraph { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment };
            if (isBolded)
            {
                paragraph.Add(new Chunk(value, _textFontSmallBold));
            }
            else
            {
                paragraph.Add(new Chunk(value, _textFontSmall));
            }
            if (values.Length > 1)
            {
                var valueText = " " + values[1];
                paragraph.Add(new Chunk(valueText, _textFontSmall));
            }
            cell.AddElement(paragraph);

            return cell;
        }

        /// <summary>
        /// Formats minutes as hours and minutes with at least two digits each. For example, 95
        /// gives "01:35", -95 gives "-01:35", and 6000 gives "100:00".
        /// </summary>
        private string DisplayTime(int minutes, bool isSaldo = false)
        {
            // With isSaldo, zero and positive values get "+" (0 gives "+00:00"). Otherwise only
            // negative values get a sign.
            var prefix = isSaldo ? (minutes < 0 ? "-" : "+") : (minutes < 0 ? "-" : string.Empty);
            return $"{prefix}{Math.Abs(minutes) / 60:D2}:{Math.Abs(minutes) % 60:D2}";
        }
    }
}
