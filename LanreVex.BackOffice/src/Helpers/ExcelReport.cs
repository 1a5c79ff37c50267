/*
 * Builds a one-sheet Excel workbook in memory with EPPlus. The sheet has a bold title row,
 * optional company lines, an optional from/to date range and an optional custom header row,
 * followed by data from a typed collection or a DataTable. The optional parts are set through
 * AddCompanyData, AddHeader(s), AddCustomNumberFormat and AddDateFromTo before GetDocumentStream
 * is called, because CommonParts reads those fields while it builds the sheet. CurrentRow is the
 * shared cursor: CommonParts moves it past every block it writes, and the data loaders start
 * wherever it stops.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using LanreVex.BackOffice.Authorization;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public class ExcelReport
    {
        private string WorksheetName;
        private string DocumentName;
        private List<string> CompanyData;
        private List<string> Headers;
        private List<Tuple<int, string>> CustomNumberFormats;

        private Tuple<DateTime?, DateTime?> FromTo;

        private CompanySettings _subjectSettings;
        private readonly IAuthInfo _authInfo;

        /// <summary>
        /// Spaces become underscores, and ".xlsx" is appended unless the name already ends in
        /// "xlsx"; for example, "Sales report" gives "Sales_report.xlsx".
        /// </summary>
        public string FileName => DocumentName.EndsWith("xlsx") ? $"{DocumentName.Replace(" ", "_")}" : $"{DocumentName.Replace(" ", "_") + ".xlsx"}";

        public string ContentType => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

        /// <summary>
        /// A 1-based row cursor shared by CommonParts and the loaders. Each GetDocumentStream call
        /// resets it to 1, so one instance can build several documents.
        /// </summary>
        private int CurrentRow = 1;


        public ExcelReport(IAuthInfo authInfo, string documentName, CompanySettings company)
        {
            this.DocumentName = documentName;
            this.WorksheetName = documentName;
            this._subjectSettings = company;
            this._authInfo = authInfo;
        }

        public Stream GetDocumentStream<T>(IEnumerable<T> data)
        {
            using (ExcelPackage package = new ExcelPackage())
            {
                CurrentRow = 1;
                var ws = CommonParts(package);
                // A null or empty collection still produces a workbook holding only the title
                // block. Count() walks the sequence once, and LoadFromCollection walks it again.
                if (data != null && data.Count() > 0)
                {
                    // When custom headers were written above, the collection's own header row of
                    // property names is left out, so the table has a single header line. Without
                    // custom headers, EPPlus prints the property names.
                    ws.Cells[CurrentRow, 1].LoadFromCollection(data, Headers != null && Headers.Count() > 0 ? false : true);
                    ws.Cells.AutoFitColumns();
                }

                MemoryStream stream = new MemoryStream();
                package.SaveAs(stream);
                // Rewound so the caller reads from the first byte.
                stream.Position = 0;
                return stream;
            }
        }

        public Stream GetDocumentStream(DataTable data)
        {
            using (ExcelPackage package = new ExcelPackage())
            {
                CurrentRow = 1;
                var ws = CommonParts(package);

                // This overload has no null or empty check, and it always writes the table's
                // column names as a header row, even below any custom headers.
                ws.Cells[CurrentRow, 1].LoadFromDataTable(data, true);
                ws.Cells.AutoFitColumns();

                MemoryStream stream = new MemoryStream();
                package.SaveAs(stream);
                stream.Position = 0;
                return stream;
            }
        }

        /// <summary>
        /// Writes the preamble and leaves CurrentRow on the first row for data. With no company
        /// data, dates or headers, the title is on row 1 and data starts at row 3. With
        /// AddCompanyData (six lines on rows 2–7), both dates (rows 8–9) and headers, row 10 is
        /// blank, the headers are on row 11 and data starts at row 12.
        /// </summary>
        private ExcelWorksheet CommonParts(ExcelPackage package)
        {
            ExcelWorksheet ws = package.Workbook.Worksheets.Add(WorksheetName);
            // Title, company and date rows are merged across the first four columns, however many
            // columns the data has.
            int maxColumns = 4;

            ws.Cells[CurrentRow, 1].Value = DocumentName;
            ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Merge = true;
            ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Style.Font.Bold = true;

            CurrentRow++;
            if (CompanyData != null)
            {
                foreach (string item in CompanyData)
                {
                    ws.Cells[CurrentRow, 1].Value = item;
                    ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Merge = true;
                    CurrentRow++;
                }
            }
            // AddDateFromTo always sets both ends, so both rows are written once a range is set.
            if (FromTo != null)
            {
                if (FromTo.Item1.HasValue)
                {
                    // The label and the date format come from the current localization.
                    ws.Cells[CurrentRow, 1].Value = Localizer.Loc.From + ": " + (FromTo.Item1.Value).ToString(Localizer.Loc.DateFormat);
                    ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Merge = true;
                    CurrentRow++;
                }
                if (FromTo.Item2.HasValue)
                {
                    ws.Cells[CurrentRow, 1].Value = Localizer.Loc.To + ": " + (FromTo.Item2.Value).ToString(Localizer.Loc.DateFormat);
                    ws.Cells[CurrentRow, 1, CurrentRow, maxColumns].Merge = true;
                    CurrentRow++;
                }
            }

            if (Headers != null)
            {
                int col = 1;
                // Leaves one blank row between the preamble and the header row.
                CurrentRow++;
                foreach (var item in Headers)
                {
                    ws.Cells[CurrentRow, col].Value = item;
                    ws.Cells[CurrentRow, col, CurrentRow, col].Merge = true;
                    col++;
                }
            }

            if (CustomNumberFormats != null)
            {
                foreach (var item in CustomNumberFormats)
                {
                    // The column index is 1-based, and the format covers the whole column,
                    // including title and header cells.
                    ws.Column(item.Item1).Style.Numberformat.Format = item.Item2;
                }
            }

            // Moves past the header row when headers were written; otherwise it leaves an empty
            // gap row before the data.
            CurrentRow++;
            return ws;
        }

        private Stream ExportStream(ExcelPackage package)
        {
            MemoryStream stream = new MemoryStream();
            package.SaveAs(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Replaces any earlier company lines with six entries. These are the name (the company id
        /// when the name is empty), the address, zip code plus town, the current user, the issue
        /// time and the VAT status label.
        /// </summary>
        public void AddCompanyData()
        {
            var settings = _subjectSettings;
            CompanyData = new List<string>();
            CompanyData.Add(!string.IsNullOrEmpty(settings.CompanyName)
                            ? settings.CompanyName
                            : settings.CompanyId);
            CompanyData.Add(settings.CompanyAddress);
            CompanyData.Add(settings.CompanyTownZipCode + " " + settings.CompanyTown);

            CompanyData.Add($"{Localizer.Loc.User}: {CurrentUser.UserName} - {_authInfo.DisplayName()}");
            // DateTime.Now is the server's local time, formatted with the thread's current
            // culture.
            CompanyData.Add($"{Localizer.Loc.DateOfIssue}: {DateTime.Now.ToString()}");

            CompanyData.Add(settings.IsVATObligee
                            ? Localizer.Loc.IsVATObligee
                            : Localizer.Loc.FinalBuyer);
        }

        public void AddHeader(string header)
        {
            if (Headers == null)
            {
                Headers = new List<string>();
            }
            Headers.Add(header);
        }

        public void AddHeaders(List<string> headers)
        {
            if (Headers == null)
            {
                Headers = new List<string>();
            }
            // Null and empty entries are dropped here, while AddHeader adds whatever it is given.
            // A null list argument throws at ForEach.
            headers.ForEach(header =>
            {
                if (!string.IsNullOrEmpty(header))
                {
                    Headers.Add(header);
                }
            });
        }

        public void AddCustomNumberFormat(int column, string format)
        {
            if (CustomNumberFormats == null)
            {
                this.CustomNumberFormats = new List<Tuple<int, string>>();
            }
            // Formats are applied in the order they were added, so a later entry for the same
            // column overrides an earlier one.
            this.CustomNumberFormats.Add(new Tuple<int, string>(column, format));
        }

        internal void AddDateFromTo(DateTime dateFrom, DateTime dateTo)
        {
            // Both ends are stored as non-null values.
            FromTo = new Tuple<DateTime?, DateTime?>(dateFrom, dateTo);
        }
    }
}
