/*
 * Builds a two-page landscape A4 PDF for one travel order and returns it as a byte array. GetBytes
 * loads the company settings, the full travel order and the report data, then opens a fresh
 * Document through GetPdfWriter. It writes the first page: an order form in the right half, with
 * the left half empty. It then writes the second page: a travel account with a bill grid and
 * signature blocks on the left, and a report heading on the right. Finally it closes the document
 * and copies the stream. Every page builder writes into the shared Document property, so
 * GetPdfWriter must run before any of them. Labelled rows come from PrintDocumentNote items
 * rendered by GetDocumentNote, and the bill grid is a MultipleHeader list laid out by
 * PrintPnHrHelper.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Holds no per-report state except Document, which GetBytes replaces on every call. The fonts
    /// and leading are fixed at construction and shared by all reports this instance builds.
    /// </summary>
    public class TravelOrdersMKReportService : ITravelOrdersMKReportService
    {
        /// <summary>
        /// Used only to fetch the company settings, whose CompanyId is printed in the first-page
        /// header.
        /// </summary>
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        /// <summary>
        /// Supplies both the full travel order (header and totals) and the 3CC report data
        /// (position, advance payment, ticket costs) for the same order key.
        /// </summary>
        private readonly ITravelOrdersService _travelOrdersService;

        /// <summary>
        /// The document currently being built; GetPdfWriter assigns it, and AddFirstPage,
        /// AddSecondPage and GetBytes all add to or close whichever instance is current.
        /// </summary>
        public Document Document { get; set; }
        /// <summary>
        /// Multiplier applied to the font size in GetParagraph, so 8.3 pt text gets about 8.3 × 1.3
        /// ≈ 10.8 pt between baselines.
        /// </summary>
        private readonly float _textLeading = 1.3f;

        /// <summary>
        /// Small fonts used only by AddMultipleHeader for the bill grid; it picks the variant built
        /// with 1 when a cell is marked bold and the one built with 0 otherwise.
        /// </summary>
        private readonly Font _textFontSmall = FontHelper.GetUnicodeFont(6.5f, 0, false, false);
        private readonly Font _textFontBoldSmall = FontHelper.GetUnicodeFont(6.5f, 1, false, false);

        /// <summary>
        /// _textFont is the font GetParagraph uses for every label, value and confirmation line,
        /// and for the intro line on the second page.
        /// </summary>
        private readonly Font _textFont = FontHelper.GetUnicodeFont(8.3f, 0, false, false);
        private readonly Font _textFontBold = FontHelper.GetUnicodeFont(8.3f, 1, false, false);

        /// <summary>
        /// The bold variant sets the first-page title, and the regular variant sets the two
        /// uppercase headings on the second page.
        /// </summary>
        private readonly Font _mediumFont = FontHelper.GetUnicodeFont(11, 0, false, false);
        private readonly Font _mediumFontBold = FontHelper.GetUnicodeFont(11, 1, false, false);

        public TravelOrdersMKReportService(IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            ITravelOrdersService travelOrdersService)
        {
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _travelOrdersService = travelOrdersService;
        }

        /// <summary>
        /// The three awaited lookups run one after another, and all finish before any PDF work
        /// starts. A missing order still yields a PDF, because the page builders use
        /// null-conditional access and default amounts to 0.
        /// </summary>
        public async Task<byte[]> GetBytes(string acKey)
        {
            // CurrentUser.PantheonWebApiToken is read from ambient user state, so the company
            // shown is the one tied to the caller's session, not to the order key.
            var company = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            var travelOrder = await _travelOrdersService.GetTravelOrderAllDataAsync(acKey);
            var reportData = await _travelOrdersService.Get3CCReportData(acKey);
            using (var memoryStream = new MemoryStream())
            {
                // The writer is kept so GetByteArray can close it after the bytes are copied.
                var writer = GetPdfWriter(memoryStream);

                // First page content is added before NewPage, so it is laid out on page one; the
                // second page then starts on a new sheet.
                AddFirstPage(reportData, travelOrder, company);
                Document.NewPage();
                AddSecondPage(reportData, travelOrder);

                // Close must come before reading the stream: it finishes the PDF output, and
                // without it the copied bytes would not form a complete file.
                Document.Close();
                return GetByteArray(memoryStream, writer);
            }
        }

        #region First page

        /// <summary>
        /// Lays out the first page as a two-column, full-width table. The left cell stays empty
        /// apart from a thin right border that splits the landscape sheet into halves. The right
        /// cell stacks three parts: the header block, the centred title and the data rows.
        /// </summary>
        private void AddFirstPage(TravelOrder3CC reportData, TravelOrderAllDataResponse travelOrder, CompanySettings company)
        {
            var mainTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };
            var separationCell = new PdfPCell();

            // Border = 0 clears every side first; the BorderWidthRight assignment after it then
            // draws only the right edge, at 0.2 pt.
            separationCell.Border = 0;
            separationCell.BorderWidthRight = 0.2f;

            mainTable.AddCell(separationCell);

            var firstPageSecondHalfHeader = GetFirstPageSecondHalfHeader(travelOrder, company);

            // Two equal columns: the header block goes in the left one and an empty borderless
            // cell fills the right. The header therefore takes only half the width of the right
            // half-page.
            var firstPageSecondHalf = new PdfPTable(new[] { 5f, 5f });

            var secondHalfCell = new PdfPCell(firstPageSecondHalfHeader);
            secondHalfCell.Border = 0;

            firstPageSecondHalf.AddCell(secondHalfCell);

            var emptyCell = new PdfPCell();
            emptyCell.Border = 0;

            firstPageSecondHalf.AddCell(emptyCell);

            var firstPageSecondHalfFinalCell = new PdfPCell();
            firstPageSecondHalf.HorizontalAlignment = Element.ALIGN_LEFT;

            firstPageSecondHalfFinalCell.AddElement(firstPageSecondHalf);

            // SpacingBefore puts 20 pt between the header block and the title.
            var firstPageSecondHalfFinalTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };

            var paragraph = new Paragraph(new Chunk(Loc.TravelOrder3CCTitle, _mediumFontBold));
            var cell = new PdfPCell(paragraph);
            cell.Border = 0;
            // 1 is Element.ALIGN_CENTER, centring the title in its full-width cell.
            cell.HorizontalAlignment = 1;

            firstPageSecondHalfFinalTable.AddCell(cell);

            firstPageSecondHalfFinalCell.AddElement(firstPageSecondHalfFinalTable);

            var firstPageData = GetFirstPageData(reportData, travelOrder);

            firstPageSecondHalfFinalCell.AddElement(firstPageData);

            // The 25 pt left padding keeps the form text clear of the dividing border drawn by
            // separationCell.
            firstPageSecondHalfFinalCell.PaddingLeft = 25f;
            firstPageSecondHalfFinalCell.Border = 0;

            mainTable.AddCell(firstPageSecondHalfFinalCell);

            Document.Add(mainTable);
        }

        /// <summary>
        /// Returns three stacked label/value rows: the company ID, the bracketed work-organization
        /// caption beneath it, and the formatted order number. Each Width is the label's share out
        /// of 10. Width 0.1 makes the company ID sit on an underline of nearly full width (9.9).
        /// Width 10 leaves the value column at 0, so only the caption text shows.
        /// </summary>
        private PdfPTable GetFirstPageSecondHalfHeader(TravelOrderAllDataResponse travelOrder, CompanySettings company)
        {
            var table = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };

            var notes = new List<PrintDocumentNote>();

            notes.Add(new PrintDocumentNote()
            {
                Name = " ",
                Description = company.CompanyId,
                Width = 0.1f
            });

            notes.Add(new PrintDocumentNote()
            {
                Name = $"           ({Loc.WorkOrganization})",
                Description = string.Empty,
                Width = 10f
            });

            notes.Add(new PrintDocumentNote()
            {
                Name = Loc.Number,
                Description = InvoiceHelper.FormatAcKey(travelOrder.Header.AcKey),
                Width = 2f
            });

            // count is 1-based and picks the spacing per row. Row 1 gets 5 before and 0 after, row
            // 2 gets 0 before and 5 after, and row 3 gets 5 on both sides. This keeps the company
            // ID and its caption tight together.
            var count = 1;

            foreach (var note in notes)
            {
                table.AddCell(GetDocumentNote(note, count == 2 ? 0 : 5, count == 1 ? 0 : 5));
                count++;
            }

            return table;
        }

        /// <summary>
        /// Builds the first-page form as one note per row, each rendered by GetDocumentNote with
        /// default 5 pt spacing. Width 10 gives a label-only line. Width 0.1 gives a blank label
        /// with a value on an almost full-width underline. Widths in between split label and
        /// underline, so 4.5 leaves 5.5 for the value.
        /// </summary>
        private PdfPTable GetFirstPageData(TravelOrder3CC reportData, TravelOrderAllDataResponse travelOrder)
        {
            var table = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            // Every input is read through null-conditional access, so a missing header, position
            // or advance payment produces blank text or 0, not an exception.
            var header = travelOrder?.Header;
            var position = reportData?.Position;
            var advancePayment = reportData?.AdvancePayment;
            // N2 prints two decimal places with group separators in the current culture, for
            // example 12345.5 as 12,345.50 under an English culture.
            var amountFormat = "{0:N2}";
            // The comma joins subject and city only when both are non-blank. Subject "A" with city
            // "B" gives "A, B", while a blank subject gives just "B".
            var purposeterritory = !string.IsNullOrWhiteSpace(position?.acSubject) && !string.IsNullOrWhiteSpace(position?.acCity) ? ", " : string.Empty;
            // Same joining rule for vehicle and registration number, so one missing part leaves no
            // dangling comma.
            var vehiclePerCarRegNo = !string.IsNullOrWhiteSpace(header?.Vehicle) && !string.IsNullOrWhiteSpace(header?.CarRegNo) ? ", " : string.Empty;

            var notes = new List<PrintDocumentNote>()
            {
                new PrintDocumentNote()
                {
                    // Prefers the worker's full name and falls back to the Worker value when the
                    // full name is blank or null.
                    Name = $"{Loc.Worker}:",
                    Description = !string.IsNullOrWhiteSpace(header?.WorkerFullName) ? header.WorkerFullName : header?.Worker,
                    Width = 1.5f
                },
                new PrintDocumentNote()
                {
                    Name = Loc.ScheduledAtWorkAndWorkAssignments,
                    Description = "",
                    Width = 5f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = " ",
                    Width = 0.1f
                },
                new PrintDocumentNote()
                {
                    Name = $"{Loc.SentOnBusinessTripPerDay}:",
                    Description = " ",
                    Width = 4.5f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = $"{position?.acSubject}{purposeterritory}{position?.acCity}",
                    Width = 0.1f
                },
                 new PrintDocumentNote()
                {
                    Name = $"{Loc.WithTask}:",
                    Description = "",
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = "",
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = "",
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = $"{Loc.UseVehicleOnBusinessTrip}:",
                    Description = "",
                    Width = 6.5f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = $"{header?.Vehicle}{vehiclePerCarRegNo}{header?.CarRegNo}",
                    Width = 0.1f
                },
                new PrintDocumentNote()
                {
                    Name = Loc.TravelOrderReportNoteText3CC,
                    Description = string.Empty,
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = $"{Loc.TravelExpensesAreBorneBy}:",
                    Description = header?.Payer,
                    Width = 4.5f
                },
                new PrintDocumentNote()
                {
                    Name = $"{Loc.IApproveTheAdvancePaymentInTheAmount}:",
                    Description = $"    {string.Format(amountFormat, advancePayment?.anAdvancePayment ?? 0)} {Loc.Denars.ToLower()}.",
                    Width = 5.5f
                },
                new PrintDocumentNote()
                {
                    Name = " ",
                    Description = "",
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = $"                 ({Loc.MP})",
                    Description = " ",
                    Width = 5f
                }
            };

            // Every note becomes its own full-width row, so the list order is the print order.
            foreach (var note in notes)
            {
                table.AddCell(GetDocumentNote(note));
            }

            return table;
        }

        #endregion


        #region Second page

        /// <summary>
        /// The two-column table fills row by row. The first two cells are the left and right
        /// headings, and the next two are the bill and confirmation block on the left and an empty
        /// right cell. Adding them in another order would move content between halves or rows.
        /// </summary>
        private void AddSecondPage(TravelOrder3CC reportData, TravelOrderAllDataResponse travelOrder)
        {
            var mainTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            var firstPageSecondHalf = new PdfPCell();
            var firstPageSecondHalfTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };


            // The intro text, two blank lines and the uppercase travel-account heading go into one
            // paragraph, so they share one centred cell.
            var paragraph = new Paragraph(new Chunk(Loc.TravelOrderReport3CCSubmitNextOneText + ":", _textFont));

            paragraph.Add(Environment.NewLine);
            paragraph.Add(Environment.NewLine);

            paragraph.Add(new Paragraph(new Chunk(Loc.TravelAccount.ToUpper(), _mediumFont)));
            paragraph.Add(Environment.NewLine);

            var cell = new PdfPCell(paragraph);
            cell.Border = 0;
            cell.HorizontalAlignment = 1;

            firstPageSecondHalfTable.AddCell(cell);

            firstPageSecondHalf.AddElement(firstPageSecondHalfTable);

            firstPageSecondHalf.Border = 0;
            // The 25 pt right padding mirrors the first page's left padding, keeping the left
            // half's content away from the centre of the sheet.
            firstPageSecondHalf.PaddingRight = 25f;

            mainTable.AddCell(firstPageSecondHalf);

            var secondPageSecondHalf = new PdfPCell();
            var secondPageSecondHalfTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };

            // The right-half heading is centred in its own single-column table, with 25 pt left
            // padding on the containing cell.
            var secondParagraph = new Paragraph(new Chunk(Loc.OfficialTravelReport.ToUpper(), _mediumFont));
            secondParagraph.Add(Environment.NewLine);

            var secondCell = new PdfPCell(secondParagraph);
            secondCell.Border = 0;
            secondCell.HorizontalAlignment = 1;

            secondPageSecondHalfTable.AddCell(secondCell);

            secondPageSecondHalf.AddElement(secondPageSecondHalfTable);

            secondPageSecondHalf.Border = 0;
            secondPageSecondHalf.PaddingLeft = 25f;

            mainTable.AddCell(secondPageSecondHalf);

            // Second row of the main table: the left half holds the bill grid and confirmation
            // block, and the right half an empty cell.
            mainTable.AddCell(GetSecondPageFirstHalf(reportData, travelOrder));

            mainTable.AddCell(GetSecondPageSecondHalf());

            Document.Add(mainTable);
        }

        /// <summary>
        /// Returns a borderless cell that stacks the bill grid above the confirmation block, padded
        /// 5 pt at the top and 25 pt on the right.
        /// </summary>
        private PdfPCell GetSecondPageFirstHalf(TravelOrder3CC reportData, TravelOrderAllDataResponse travelOrder)
        {
            var table = new PdfPCell()
            {
                Border = 0,
                PaddingTop = 5,
                PaddingRight = 25
            };

            table.AddElement(GetBillTable(reportData, travelOrder));
            table.AddElement(GetConfirmationData(travelOrder));

            return table;
        }

        /// <summary>
        /// Builds the bill grid as a flat list of cells that PrintPnHrHelper lays out over eight
        /// columns. The list order, colspans and rowspans are arranged so each row totals eight
        /// columns. Row 1 holds the daily-allowance label (1 column, 2 rows) and the
        /// departure/return text (2 columns, 2 rows), then five single headings. Row 2 fills the
        /// remaining five columns with values. Adding or removing a cell shifts every later cell.
        /// </summary>
        private PdfPTable GetBillTable(TravelOrder3CC reportData, TravelOrderAllDataResponse travelOrder)
        {
            var amountFormat = "{0:N2}";
            var position = reportData?.Position;
            var totals = travelOrder?.Totals;
            var advancePayment = reportData?.AdvancePayment;

            PrintPnHrHelper printHelper = new PrintPnHrHelper(null);

            // ticketCosts is 0 when the report data or its ticket list is null; it sizes the
            // transport-costs rowspan below.
            int ticketCosts = reportData?.TicketCosts?.Count() ?? 0;
            int placeHolderInitialSize = 4;

            // Hours between the position's start and end timestamps, for example 08:00 to 18:30
            // giving 10.5. The value is 0 when either timestamp is missing and negative if the end
            // precedes the start.
            var hours = position?.adDateHourTo != null && position?.adDateHourFrom != null ? (position.adDateHourTo.Value.Subtract(position.adDateHourFrom.Value) ).TotalHours : 0;

            var dayAllow = string.Format(amountFormat, position?.anPriceDailyAllow ?? 0);

            var multipleHeaderList = new List<MultipleHeader>();

            multipleHeaderList.Add(AddMultipleHeader(Loc.DailyAllows, 1, 2));
            // Departure and return dates and times are interpolated into one label; null values
            // leave empty gaps between the localized words.
            multipleHeaderList.Add(AddMultipleHeader($"{Loc.DayOfDeparture} {position?.adDateStart} {Loc.In} {position?.UraOD} {Loc.DayOfReturn} {position?.adDateEnd} {Loc.In} {position?.UraDO}", 2, 2, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.NumberOfHours, 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.DailyAllowNo, 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 1));
            // The trailing int arguments are horizontal alignment, where 1 is centre and 2 is
            // right. Amount cells use 2, so figures line up on the right.
            multipleHeaderList.Add(AddMultipleHeader(Loc.InDenars, 1, 1, 1, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader($"{Loc.Total.ToUpper()} {Loc.Denars.ToUpper()}", 1, 1, 1, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader(hours.ToString(), 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(position?.anDayAllowNo.ToString(), 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(dayAllow, 1, 1, 1, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader($"{string.Format(amountFormat, totals?.DailyAllows ?? 0)}", 1, 1, 2, Element.ALIGN_MIDDLE, true));
            // This empty cell opens row 3 in column 1, ahead of the From/To/transport/class/amount
            // headings (1+1+2+1+1+1 columns). Column 1 of the following rows is then free for the
            // transport-costs label.
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 1));

            multipleHeaderList.Add(AddMultipleHeader(Loc.From, 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.To, 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.TransportType, 2, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.ClassShort, 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(Loc.Denars.ToLower(), 1, 1, 1));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 1));

            // Spans one row per ticket plus four blank rows. With 2 tickets the rowspan is 6,
            // matching the 2 ticket rows and 4 placeholder rows added below.
            multipleHeaderList.Add(AddMultipleHeader(Loc.TransportationCosts, 1, ticketCosts + placeHolderInitialSize));

            foreach (var tickets in reportData?.TicketCosts ?? Enumerable.Empty<TravelOrderTicketCosts>())
            {
                multipleHeaderList.Add(AddMultipleHeader(tickets.acCitySource));
                multipleHeaderList.Add(AddMultipleHeader(tickets.acCityDestination));
                // Each ticket row fills seven columns (1+1+2+1+1+1) beside the spanning label:
                // source, destination, registration plus vehicle, an empty class cell, the
                // formatted value and a trailing empty cell.
                multipleHeaderList.Add(AddMultipleHeader($"{tickets.acCarRegNo} {tickets.acViacle}", 2));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
                multipleHeaderList.Add(AddMultipleHeader($"{string.Format(amountFormat, tickets.anValue)}"));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
            }

            // Always adds four empty rows after the tickets, giving blank lines to fill in by
            // hand; their count must equal placeHolderInitialSize in the rowspan above.
            for (int i = 1; i <= placeHolderInitialSize; i++)
            {
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty, 2));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
                multipleHeaderList.Add(AddMultipleHeader(string.Empty));
            }

            // The weight label spans three rows. Its first row is 5+1+1 columns beside it, and the
            // next two rows are a blank line and the other-costs line with the expenses total.
            multipleHeaderList.Add(AddMultipleHeader(Loc.OtherWeight, 1, 3));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 5));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty));
            // Literal zero amounts printed as given; they are not derived from the report data or
            // formatted with amountFormat.
            multipleHeaderList.Add(AddMultipleHeader("0,00", 1, 1, 2));

            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 5));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty));
            multipleHeaderList.Add(AddMultipleHeader("0,00", 1, 1, 2));
            multipleHeaderList.Add(AddMultipleHeader(Loc.OtherCosts, 5));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty));
            multipleHeaderList.Add(AddMultipleHeader($"{string.Format(amountFormat, totals?.Expenses ?? 0)}", 1, 1, 2));
            // An empty cell spans two rows in column 1. The total label and amount go in its first
            // row, and the advance-payment label and amount in the second, beside a 3-column
            // blank.
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 2));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 5));
            multipleHeaderList.Add(AddMultipleHeader($"{Loc.Total}:", 1, 1, 2, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader($"{string.Format(amountFormat, totals?.Total ?? 0)}", 1, 1, 2, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 3));
            multipleHeaderList.Add(AddMultipleHeader(Loc.ApplicationOfAdvancePayment, 3, 1, 2, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader(string.Format(amountFormat, advancePayment?.anAdvancePayment ?? 0), 1, 1, 2));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 2));
            // Spans two columns and two rows, so the remaining-for-payment label (4 columns) and
            // its amount sit beside it in one row, and a 4-column plus 1-column blank fill the
            // next.
            multipleHeaderList.Add(AddMultipleHeader(Loc.InTheDay, 2, 2, 0, Element.ALIGN_BOTTOM));
            multipleHeaderList.Add(AddMultipleHeader(Loc.RemainsForPaymentPayment, 4, 1, 2, Element.ALIGN_MIDDLE, true));
            // Remainder is total minus advance, each defaulting to 0. A total of 5000 with an
            // advance of 3000 prints 2,000.00, and an advance above the total prints a negative
            // amount.
            multipleHeaderList.Add(AddMultipleHeader($"{string.Format(amountFormat, (totals?.Total ?? 0) - (advancePayment?.anAdvancePayment ?? 0))}", 1, 1, 2, Element.ALIGN_MIDDLE, true));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 4));
            multipleHeaderList.Add(AddMultipleHeader(string.Empty, 1, 1));

            // Eight relative widths, one per grid column; the narrow first and sixth columns hold
            // the row labels and the class/blank column.
            var multipleHeaderTable = printHelper.GetMultipleHeaderTable(new[] { 0.5F, 1.7F, 1.7f, 1.4F, 1.4F, 0.5F, 1.4F, 1.4F }, multipleHeaderList);

            return multipleHeaderTable;
        }

        /// <summary>
        /// Returns a single-column table of stacked parts. It holds the confirmation text and
        /// amount-in-words line, a payer line, a place and date line, and three signature blocks.
        /// Below those come a paid/received/charged/returned grid and a cashier/account-holder
        /// signature line. Each part is its own PdfPTable wrapped in a borderless cell, so its
        /// column widths are independent of the others.
        /// </summary>
        private PdfPTable GetConfirmationData(TravelOrderAllDataResponse travelOrder)
        {
            var table = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            var notes = new List<PrintDocumentNote>()
            {
                new PrintDocumentNote()
                {
                    Name = Loc.ConfirmationText3CC,
                    Description = string.Empty,
                    Width = 10f
                },
                new PrintDocumentNote()
                {
                    Name = $"{Loc.AccountOfWithLetters.ToLower()}: {Loc.Denars.ToLower()}",
                    Description = " ",
                    Width = 3f
                }
            };

            foreach (var note in notes)
            {
                table.AddCell(GetDocumentNote(note));
            }

            // Widths 2:4:4. A blank underlined cell comes first, followed by the payer text and an
            // empty cell.
            var accountTable = new PdfPTable(new[] { 2f, 4f, 4f })
            {
                WidthPercentage = 100
            };

            accountTable.AddCell(GetConfirmationCell(string.Empty, true));
            accountTable.AddCell(GetConfirmationCell($" {Loc.AtTheExpenseOf} {travelOrder?.Header?.Payer}"));
            accountTable.AddCell(GetConfirmationCell(string.Empty));

            var accountTableCell = new PdfPCell();
            accountTableCell.AddElement(accountTable);
            accountTableCell.Border = 0;

            table.AddCell(accountTableCell);

            // Reads as "IN ____ of the day ____": the underlined cells are blanks for a place and
            // a date.
            var tableIn = new PdfPTable(new[] { 0.5f, 2.5f, 1.5f, 2f, 3.5f })
            {
                WidthPercentage = 100
            };

            tableIn.AddCell(GetConfirmationCell(Loc.In.ToUpper()));
            tableIn.AddCell(GetConfirmationCell(string.Empty, true));
            tableIn.AddCell(GetConfirmationCell($" {Loc.OfTheDay}"));
            tableIn.AddCell(GetConfirmationCell(string.Empty, true));
            tableIn.AddCell(GetConfirmationCell(string.Empty));

            var tableCell = new PdfPCell();
            tableCell.AddElement(tableIn);
            tableCell.Border = 0;

            table.AddCell(tableCell);

            // The three signer labels are underlined with 20 pt bottom padding, so the signature
            // line sits 20 pt below each label; the narrow empty columns separate them.
            var tableConfirmation = new PdfPTable(new[] { 2.5f, 1f, 2.5f, 1f, 3f })
            {
                WidthPercentage = 100
            };

            tableConfirmation.AddCell(GetConfirmationCell(Loc.LiquidatedBy, true, true));
            tableConfirmation.AddCell(GetConfirmationCell(string.Empty));
            tableConfirmation.AddCell(GetConfirmationCell(Loc.HeadOfAccounting, true, true));
            tableConfirmation.AddCell(GetConfirmationCell(string.Empty));
            tableConfirmation.AddCell(GetConfirmationCell(Loc.Orderer, true, true));

            var confirmationCell = new PdfPCell();
            confirmationCell.AddElement(tableConfirmation);
            confirmationCell.Border = 0;

            table.AddCell(confirmationCell);

            // Six columns with twelve cells give two rows: Paid/den/blank/Received/den/blank, then
            // Charged/blank/blank/Returned/blank/blank.
            var paymentTable = new PdfPTable(new[] { 2f, 1f, 2f, 2f, 1f, 2f })
            {
                WidthPercentage = 100
            };

            paymentTable.AddCell(GetConfirmationCell(Loc.Paid));
            paymentTable.AddCell(GetConfirmationCell(Loc.DenarsShort.ToLower()));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));
            paymentTable.AddCell(GetConfirmationCell(Loc.Received));
            paymentTable.AddCell(GetConfirmationCell(Loc.DenarsShort.ToLower()));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));
            paymentTable.AddCell(GetConfirmationCell(Loc.Charged));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));
            paymentTable.AddCell(GetConfirmationCell(Loc.Returned));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));
            paymentTable.AddCell(GetConfirmationCell(string.Empty));

            var paymentCell = new PdfPCell();
            paymentCell.AddElement(paymentTable);
            paymentCell.Border = 0;

            // The empty paragraph adds a line of vertical space before the cashier row.
            paymentCell.AddElement(new Paragraph(Environment.NewLine));

            table.AddCell(paymentCell);

            // Three columns with six cells give two rows. The underlined blank ends the cashier
            // row, and the account-holder label sits under that line in the next row.
            var paymentAccountTable = new PdfPTable(new[] { 2f, 5f, 3f })
            {
                WidthPercentage = 100
            };

            paymentAccountTable.AddCell(GetConfirmationCell(Loc.Cashier));
            paymentAccountTable.AddCell(GetConfirmationCell(string.Empty));
            paymentAccountTable.AddCell(GetConfirmationCell(string.Empty, true));
            paymentAccountTable.AddCell(GetConfirmationCell(string.Empty));
            paymentAccountTable.AddCell(GetConfirmationCell(string.Empty));
            paymentAccountTable.AddCell(GetConfirmationCell(Loc.AccountHolder));

            var paymentAccountCell = new PdfPCell();
            paymentAccountCell.AddElement(paymentAccountTable);
            paymentAccountCell.Border = 0;

            table.AddCell(paymentAccountCell);

            return table;
        }

        /// <summary>
        /// Returns a borderless, unpadded left-aligned cell holding text in _textFont. borderBottom
        /// adds a 0.2 pt underline, and setPaddingBottom puts 20 pt between the text and that line.
        /// </summary>
        private PdfPCell GetConfirmationCell(string text, bool borderBottom = false, bool setPaddingBottom = false)
        {
            var cell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidth = 0
            };
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            cell.Padding = 0;
            cell.PaddingBottom = setPaddingBottom ? 20 : 0;

            cell.AddElement(GetParagraph(text, string.Empty));

            return cell;
        }

        /// <summary>
        /// Empty cell that completes the second row of the two-column table on page two, so the row
        /// has both of its cells.
        /// </summary>
        private PdfPCell GetSecondPageSecondHalf()
        {
            var table = new PdfPCell()
            {
                PaddingLeft = 25
            };

            return table;
        }

        #endregion

        #region Common methods

        /// <summary>
        /// Packs one bill-grid cell for PrintPnHrHelper. The defaults are a one-by-one cell, left
        /// and middle aligned, with a bottom border and a 16 pt minimum height. isBold picks the
        /// small bold font and otherwise the small regular one; the other flags are copied through
        /// unchanged.
        /// </summary>
        private MultipleHeader AddMultipleHeader(string text, int colspan = 1, int rowspan = 1, int horizontalAlignment = Element.ALIGN_LEFT, int verticalAligment = Element.ALIGN_MIDDLE, bool isBold = false, bool isHeader = false, bool isColored = false, bool borderBootom = true, int minHeight = 16)
        {
            return new MultipleHeader()
            {
                Text = text,
                IsHeaader = isHeader,
                IsColored = isColored,
                Colspan = colspan,
                Rowspan = rowspan,
                BorderBottom = borderBootom,
                VerticalAlignment = verticalAligment,
                MinimumHeight = minHeight,
                HorizontalAlignment = horizontalAlignment,
                Font = isBold ? _textFontBoldSmall : _textFontSmall
            };
        }

        /// <summary>
        /// Renders one note as a two-column row whose widths are Width and 10 − Width. The label
        /// sits in the left column, and the description sits in the right one above a 0.2 pt
        /// underline with 3 pt padding below the text. For example, Width 1.5 splits the row
        /// 1.5:8.5. The row is wrapped in a borderless, unpadded cell so callers can stack it in
        /// their own one-column tables.
        /// </summary>
        private PdfPCell GetDocumentNote(PrintDocumentNote note, int spacingBefore = 5, int spacingAfter = 5)
        {
            var width = note == null ? 10f : note.Width;
            var secondHalfWidth = 10f - width;

            var table = new PdfPTable(new[] { width, secondHalfWidth })
            {
                WidthPercentage = 100,
                SpacingBefore = spacingBefore,
                SpacingAfter = spacingAfter,
            };

            var cell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidth = 0,
                Padding = 0
            };

            var secondHalfCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.2f,
                Padding = 0,
                PaddingBottom = 3
            };

            // The label is passed as the title and the description as the data; GetParagraph
            // prints both in the same font, so only the column decides where each appears.
            cell.AddElement(GetParagraph(note.Name, string.Empty));
            secondHalfCell.AddElement(GetParagraph(string.Empty, note.Description));

            table.AddCell(cell);
            table.AddCell(secondHalfCell);

            var finalCell = new PdfPCell()
            {
                Border = 0,
                Padding = 0
            };

            finalCell.AddElement(table);

            return finalCell;
        }

        /// <summary>
        /// Joins title and data as two chunks in _textFont with the fixed leading and no spacing
        /// before or after, so stacked rows sit tightly.
        /// </summary>
        public IElement GetParagraph(string title, string data = null)
        {
            var paragraph = new Paragraph()
            {
                MultipliedLeading = _textLeading,
                SpacingBefore = 0,
                SpacingAfter = 0
            };

            paragraph.Add(new Chunk(title, _textFont));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// Creates a landscape A4 document with 35 pt side margins and 15 pt top and bottom
        /// margins, and ties a writer to the stream. Open must be called before the page builders
        /// add content.
        /// </summary>
        private PdfWriter GetPdfWriter(MemoryStream memoryStream)
        {
            this.Document = new Document(PageSize.A4.Rotate(), 35, 35, 15, 15);
            PdfWriter writer = PdfWriter.GetInstance(this.Document, memoryStream);
            // Keeps the MemoryStream open when the document is closed in GetBytes, so GetByteArray
            // can still read it.
            writer.CloseStream = false;
            this.Document.Open();
            return writer;
        }

        /// <summary>
        /// Copies the stream's contents, then disposes the stream and closes the writer. The
        /// caller's using block disposes the stream again, and a second Dispose on a MemoryStream
        /// has no effect.
        /// </summary>
        private byte[] GetByteArray(MemoryStream memoryStream, PdfWriter writer)
        {
            var result = memoryStream.ToArray();
            memoryStream.Position = 0;
            memoryStream.Dispose();
            writer.Close();

            return result;
        }

        #endregion
    }
}
