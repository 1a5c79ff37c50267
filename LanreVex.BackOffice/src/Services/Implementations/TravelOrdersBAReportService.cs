/*
 * Builds a two-page landscape PDF report for a travel order and returns it as a byte array.
 * GetBytes loads the current company's subject record through the Pantheon clients and opens a
 * Document over a MemoryStream. It then fills each page with one two-column table whose halves are
 * nested single-column tables wrapped in borderless cells. Trip details such as job, cities, dates
 * and daily allowance come from the HR report service's GetTravelOrderInfo, while cost rows are
 * split out of reportCosts by TrvlType 0, 1 and 2. The Document property is state shared by
 * GetPdfWriter, the page builders and GetBytes, so the writer must exist before any page is added
 * and the document must be closed before the bytes are read.
 */
namespace LanreVex.BackOffice.Services.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using BackOffice.Helpers;
    using BackOffice.Helpers.Print;
    using Interfaces;
    using iTextSharp.text.pdf;
    using LanreVex_Data.Localizations;
    using WebApi.Contracts;
    using WebClient.PantheonApi.Interfaces;
    using Chunk = iTextSharp.text.Chunk;
    using Document = iTextSharp.text.Document;
    using Element = iTextSharp.text.Element;
    using Font = iTextSharp.text.Font;
    using FontFactory = iTextSharp.text.FontFactory;
    using PageSize = iTextSharp.text.PageSize;
    using Paragraph = iTextSharp.text.Paragraph;
    using Phrase = iTextSharp.text.Phrase;
    using Rectangle = iTextSharp.text.Rectangle;

    /// <summary>
    /// Holds one Document at a time in an instance property, so a single instance must finish one
    /// GetBytes call before starting another.
    /// </summary>
    public class TravelOrdersBAReportService : ITravelOrdersBAReportService
    {
        /// <summary>
        /// Supplies GetTravelOrderInfo, which is called separately by the first-page right half,
        /// the second-page right half and the calculation table.
        /// </summary>
        private readonly ITravelOrdersHRReportService _travelOrdersHRReportService;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;

        public TravelOrdersBAReportService(
            ITravelOrdersHRReportService travelOrdersHRReportService,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient)
        {
            _travelOrdersHRReportService = travelOrdersHRReportService;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
        }

        /// <summary>
        /// Assigned and opened by GetPdfWriter and closed by GetBytes; the page builders add to it
        /// and assume it is already open.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Helvetica with the Cp1250 code page at 7, 9 and 11 points; the 7-point pair is used only
        /// for the calculation table cells, 9-point for body text and 11-point for page titles.
        /// </summary>
        public readonly Font _textFontSmall = FontFactory.GetFont("Helvetica", "Cp1250", 7, Font.NORMAL);
        private readonly Font _textFontBoldSmall = FontFactory.GetFont("Helvetica", "Cp1250", 7, Font.BOLD);
        public readonly Font _textFont = FontFactory.GetFont("Helvetica", "Cp1250", 9, Font.NORMAL);
        private readonly Font _textFontBold = FontFactory.GetFont("Helvetica", "Cp1250", 9, Font.BOLD);
        private readonly Font _mediumFont = FontFactory.GetFont("Helvetica", "Cp1250", 11, Font.NORMAL);
        private readonly Font _mediumFontBold = FontFactory.GetFont("Helvetica", "Cp1250", 11, Font.BOLD);

        /// <summary>
        /// The company subject has to be fetched before any page is built, because both pages pass
        /// it to GetTravelOrderInfo. Each page is a single table added to the document, and NewPage
        /// forces the second table onto a fresh sheet.
        /// </summary>
        public async Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams, IEnumerable<TravelOrderOtherCostItemValue> reportCosts)
        {
            // Both calls authenticate with the token held on CurrentUser, and the subject lookup
            // uses the CompanyId from the returned settings.
            var companySettings = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            var paSubject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest() { Id = companySettings.CompanyId });

            using (var memoryStream = new MemoryStream())
            {
                var writer = GetPdfWriter(memoryStream);

                AddFirstPage(travelOrder, reportCosts, paSubject);
                Document.NewPage();
                AddSecondPage(travelOrder, reportCosts, paSubject);

                // Closing the document flushes the remaining PDF content into memoryStream;
                // GetByteArray copies the stream only after this.
                Document.Close();

                return GetByteArray(memoryStream, writer);
            }
        }

        /// <summary>
        /// Left cell holds the report title and applicant signature; right cell holds the order
        /// itself. Both go into one two-column row.
        /// </summary>
        private void AddFirstPage(TravelOrderAllDataResponse travelOrder, IEnumerable<TravelOrderOtherCostItemValue> reportCosts, PaSubject subject)
        {
            var mainTable = new PdfPTable(2);
            var firstPageFirstHalfCell = GetFirstPageFirstHalf();
            mainTable.AddCell(firstPageFirstHalfCell);
            mainTable.HorizontalAlignment = Element.ALIGN_CENTER;
            var secondPageSecondHalfCell = GetFirstPageSecondHalf(travelOrder, reportCosts, subject);
            mainTable.AddCell(secondPageSecondHalfCell);
            mainTable.HorizontalAlignment = Element.ALIGN_CENTER;


            Document.Add(mainTable);
        }

        /// <summary>
        /// The bottom cell's FixedHeight of 440 together with bottom vertical alignment pushes the
        /// applicant signature label toward the foot of the page, leaving space for the signature
        /// above it.
        /// </summary>
        private PdfPCell GetFirstPageFirstHalf()
        {
            var mainTable = new PdfPTable(1);
            var leftTextMessage = new Paragraph();
            var chunk = new Chunk(Localizer.Loc.Report.ToUpper(), _mediumFontBold);
            leftTextMessage.Add(chunk);
            leftTextMessage.Add(Environment.NewLine);
            leftTextMessage.Add(new Chunk(Localizer.Loc.AboutTheAccomplished, _mediumFontBold));
            leftTextMessage.Add(Environment.NewLine);
            leftTextMessage.Add(new Chunk(Localizer.Loc.Travel, _mediumFontBold));
            var topCell = new PdfPCell(leftTextMessage)
            {
                BorderWidth = 0f,
                HorizontalAlignment = Element.ALIGN_CENTER,
                PaddingTop = 40f
            };
            mainTable.AddCell(topCell);

            var bottomCell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.SignatureOfApplicant, _mediumFont)))
            {
                BorderWidth = 0f,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                FixedHeight = 440,
                PaddingRight = 20f,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            mainTable.AddCell(bottomCell);

            // The same wrapper (no border, no padding except 12 on top, centred) is used for all
            // four half-page cells, so the two halves of each page start at the same height.
            return new PdfPCell(mainTable) { BorderWidth = 0f, Padding = 0f, PaddingTop = 12f, HorizontalAlignment = Element.ALIGN_CENTER };
        }

        private PdfPCell GetFirstPageSecondHalf(TravelOrderAllDataResponse travelOrder, IEnumerable<TravelOrderOtherCostItemValue> reportCosts, PaSubject subject)
        {
            var mainTable = new PdfPTable(1) { WidthPercentage = 100 };

            PdfPCell cell;

            // TrvlType 2 marks overnight costs here and in section 3 of GetCalculationTable, so
            // the sum printed on this page matches the rows listed there.
            var costsForHotels = reportCosts.Where(s => s.TrvlType == 2);

            // The header AcKey is formatted by InvoiceHelper before being printed as the order
            // number.
            var acKey = InvoiceHelper.FormatAcKey(travelOrder.Header.AcKey);

            cell = GetCell(Localizer.Loc.Number + ": ", acKey);
            cell.PaddingTop = 50f;
            mainTable.AddCell(cell);

            cell = GetCell(Localizer.Loc.Date + ": ", travelOrder.Header.Date.ToString(Localizer.Loc.DateFormat));
            mainTable.AddCell(cell);

            var orderArticle = new Paragraph(Environment.NewLine);
            orderArticle.Add(new Chunk(Localizer.Loc.ArticleOfTheDecreeOnFees, _textFont));
            cell = new PdfPCell(orderArticle) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var offTripOrder = new Paragraph(Environment.NewLine);
            offTripOrder.Add(new Chunk(Localizer.Loc.OfficialTravelOrder, _textFontBold));
            cell = new PdfPCell(offTripOrder) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_CENTER };
            mainTable.AddCell(cell);

            cell = new PdfPCell(new Paragraph(Environment.NewLine)) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            // Provides the job, cities, distance, purpose and from/to dates that fill the
            // sentences below.
            var orderInfo = _travelOrdersHRReportService.GetTravelOrderInfo(travelOrder, subject);

            var destination = new Paragraph();
            destination.Add(GetPhrase($"{Localizer.Loc.ByWhichACivilServant } ", travelOrder.Header.WorkerFullName));
            destination.Add(GetPhrase($"{Localizer.Loc.AllocatedToPosition} ", orderInfo.Job));
            destination.Add(GetPhrase($"{Localizer.Loc.PointsToOfficialTripTo} ", $"{orderInfo.DistanceFrom}, {orderInfo.CityFrom}"));
            destination.Add(GetPhrase($"{Localizer.Loc.ForThePurpose} ", orderInfo.PurposeFrom));
            destination.Add(".");
            cell = new PdfPCell(destination) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            cell = new PdfPCell(new Paragraph(Environment.NewLine)) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var dateTerms = new Paragraph();
            // Lengths 1 and 1 surround each date with a single underlined space instead of the
            // default 5 and 15, which keeps the whole sentence on one line.
            dateTerms.Add(GetPhrase($"{Localizer.Loc.OfficialTripWillLastFrom} ", orderInfo.DateFrom, 1, 1));
            dateTerms.Add(GetPhrase($"{Localizer.Loc.To} ", orderInfo.DateTo, 1, 1));
            dateTerms.Add(new Chunk($"{Localizer.Loc.Years}.", _textFont));
            cell = new PdfPCell(dateTerms) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            // N2 uses the current culture's separators, so costs of 45.5 and 30 print as 75.50
            // with the local decimal mark. With no overnight costs the sum is 0 and prints as
            // 0.00, not as a blank line.
            var sumOfDailyRates = string.Format("{0:N2}", costsForHotels.Sum(s => s.RoundExpenses));
            var overnightStays = new Paragraph();
            overnightStays.Add(GetPhrase($"{Localizer.Loc.CostsOfOvernightStays} ", sumOfDailyRates));
            overnightStays.Add(new Chunk($"{Localizer.Loc.DomesticCurrency}.", _textFont));
            cell = new PdfPCell(overnightStays) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var transport = new Paragraph();
            transport.Add(GetPhrase($"{Localizer.Loc.UseIsApproved} ", travelOrder.Header.Vehicle));
            transport.Add(GetPhrase($"{Localizer.Loc.AsMeansOfTransportForBusinessTripOnRoute} ", $"{orderInfo.CityFrom} - {orderInfo.CityTo} - {orderInfo.CityFrom}"));
            transport.Add(".");
            cell = new PdfPCell(transport) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var advancedPayment = new Paragraph();
            // An empty value makes GetPhrase draw a blank underline of 20 spaces, leaving the
            // advance amount to be written in by hand.
            advancedPayment.Add(GetPhrase($"{Localizer.Loc.PaymentOfAdvancedPayment} ", string.Empty));
            advancedPayment.Add(new Chunk($"{Localizer.Loc.DomesticCurrency}.", _textFont));
            cell = new PdfPCell(advancedPayment) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var incomeAccount = new Paragraph(Environment.NewLine);
            var regardingComment = Localizer.Loc.TheCivilServanShallPrepareReport;
            incomeAccount.Add(new Chunk(regardingComment, _textFont));
            cell = new PdfPCell(incomeAccount) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var paragraphForExampleSpacing = new Paragraph(Environment.NewLine);
            paragraphForExampleSpacing.Add(Environment.NewLine);
            paragraphForExampleSpacing.Add(Environment.NewLine);
            cell = new PdfPCell(paragraphForExampleSpacing) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            var signatures = new PdfPTable(2);
            // HorizontalAlignment 2 is Element.ALIGN_RIGHT in iText, so both signature labels sit
            // at the right edge of their columns.
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.MP, _textFont))) { HorizontalAlignment = 2, BorderWidth = 0 };
            signatures.AddCell(cell);
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.AuthorizedPerson, _textFont))) { HorizontalAlignment = 2, BorderWidth = 0 };
            signatures.AddCell(cell);
            cell = new PdfPCell(signatures) { BorderWidth = 0f };
            mainTable.AddCell(cell);

            return new PdfPCell(mainTable) { BorderWidth = 0f, Padding = 0f, PaddingTop = 12f, HorizontalAlignment = Element.ALIGN_CENTER };
        }

        /// <summary>
        /// Left cell holds five stay certificates and the right cell holds the cost account, side
        /// by side in one row.
        /// </summary>
        private void AddSecondPage(TravelOrderAllDataResponse travelOrder, IEnumerable<TravelOrderOtherCostItemValue> reportCosts, PaSubject subject)
        {
            var mainTable = new PdfPTable(2);
            var firstPageFirstHalfCell = GetSecondPageFirstHalf(travelOrder);
            mainTable.AddCell(firstPageFirstHalfCell);
            var secondPageSecondHalfCell = GetSecondPageSecondHalf(travelOrder, reportCosts, subject);
            mainTable.AddCell(secondPageSecondHalfCell);

            Document.Add(mainTable);
        }

        private PdfPCell GetSecondPageFirstHalf(TravelOrderAllDataResponse travelOrder)
        {
            var mainTable = new PdfPTable(1);
            var certificateOfCompletion = new Paragraph();
            certificateOfCompletion.Add(new Chunk(Localizer.Loc.CertificateOfCompletionOfOrders, _mediumFontBold));
            certificateOfCompletion.Add(Environment.NewLine);
            certificateOfCompletion.Add(Environment.NewLine);
            certificateOfCompletion.Add(Environment.NewLine);
            var cell = new PdfPCell(certificateOfCompletion) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_CENTER };
            mainTable.AddCell(cell);

            var distances = travelOrder.Distances;
            // Always prints exactly five slots, numbered 1 to 5, whatever the number of distances.
            // Slot i is filled from the first distance whose OrdinalNumber equals i; a missing
            // ordinal leaves that slot as blank underlines, and distances numbered outside 1 to 5
            // are not printed.
            for (int i = 1; i <= 5; i++)
            {
                var distanceWithLocationTable = new PdfPTable(1);

                var dateFrom = string.Empty;
                var dateTo = string.Empty;
                var name = string.Empty;
                var distance = distances.Where(s => s.OrdinalNumber == i).FirstOrDefault();
                if (distance != null)
                {
                    // A null DateHourFrom or DateHourTo gives null through the conditional call,
                    // which GetPhrase treats like an empty string and prints as a blank underline.
                    dateFrom = distance.DateHourFrom?.ToString(Localizer.Loc.DateFormat);
                    dateTo = distance.DateHourTo?.ToString(Localizer.Loc.DateFormat);
                    name = travelOrder.Header.WorkerFullName;
                }

                var distanceLocationContent = new Paragraph();
                // No space is placed between the label and the value; the leading padding added by
                // SetLineOrUnderline supplies the gap.
                distanceLocationContent.Add(GetPhrase($"{i}.{Localizer.Loc.ItIsConfirmedThat}", name));
                distanceLocationContent.Add(GetPhrase($"{Localizer.Loc.ResidedInConnectionWithTravelOrder}", dateFrom));
                distanceLocationContent.Add(GetPhrase($"{Localizer.Loc.To}", dateTo));
                distanceLocationContent.Add(new Chunk($"{Localizer.Loc.Years}.", _textFont));
                cell = new PdfPCell(distanceLocationContent) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_LEFT };
                distanceWithLocationTable.AddCell(cell);

                var makeSignatureLine = new Paragraph();
                makeSignatureLine.Add(Environment.NewLine);
                // Thirty dots form the line on which the authorised person signs.
                makeSignatureLine.Add(MakeLine(".", 30));
                cell = new PdfPCell(makeSignatureLine) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_RIGHT };
                distanceWithLocationTable.AddCell(cell);

                var signature = new Paragraph();
                signature.Add(new Chunk(Localizer.Loc.MP, _textFont));
                signature.Add(new Chunk("       ", _textFont));
                signature.Add(new Chunk(Localizer.Loc.SignatureOfAuthorizedPerson, _textFont));
                signature.Add(Environment.NewLine);
                // The bottom border of 1 draws a separator under each slot's signature labels.
                cell = new PdfPCell(signature) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_RIGHT, BorderWidthBottom = 1 };
                distanceWithLocationTable.AddCell(cell);

                cell = new PdfPCell(distanceWithLocationTable) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_LEFT };
                // Slots 1 to 4 are fixed at 85 points so the slots line up evenly; the fifth keeps
                // its natural height and takes whatever room is left.
                if (i != 5)
                {
                    cell.FixedHeight = 85;
                }

                mainTable.AddCell(cell);
            }

            mainTable.HorizontalAlignment = Element.ALIGN_LEFT;

            return new PdfPCell(mainTable) { BorderWidth = 0f, Padding = 0f, PaddingTop = 12f, HorizontalAlignment = Element.ALIGN_LEFT };
        }

        private PdfPCell GetSecondPageSecondHalf(TravelOrderAllDataResponse travelOrder, IEnumerable<TravelOrderOtherCostItemValue> reportCosts, PaSubject subject)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            PdfPCell cell;
            var orderInfo = _travelOrdersHRReportService.GetTravelOrderInfo(travelOrder, subject);
            // Where never returns null, so the conditional before FirstOrDefault has no effect;
            // the one after it gives a null city when no distance has OrdinalNumber 2, and the
            // heading then starts with a bare comma.
            var cityIndex2 = travelOrder.Distances.Where(s => s.OrdinalNumber == 2)?.FirstOrDefault()?.City;
            var cityAndDay = $"{cityIndex2}, {Localizer.Loc.Day.ToLower()}";
            cell = GetCell(cityAndDay, travelOrder.Header.Date.ToString(Localizer.Loc.DateFormat));
            cell.PaddingTop = 40f;
            table.AddCell(cell);

            var travelOrderInfoSection = new Paragraph(Environment.NewLine);
            travelOrderInfoSection.Add(new Chunk(Localizer.Loc.TravelCostAccount, _textFontBold));
            travelOrderInfoSection.Add(Environment.NewLine);
            travelOrderInfoSection.Add(Environment.NewLine);
            cell = new PdfPCell(travelOrderInfoSection) { BorderWidth = 0f, HorizontalAlignment = Element.ALIGN_CENTER };
            table.AddCell(cell);

            var sectionHeader = new Paragraph();
            sectionHeader.Add(new Phrase(Localizer.Loc.InRelationToTravelOrder, _textFont));
            cell = new PdfPCell(sectionHeader) { BorderWidth = 0f };
            table.AddCell(cell);

            var goToRoad = new Paragraph();
            goToRoad.Add(GetPhrase(Localizer.Loc.ISetOffOnRoad, orderInfo.DateFrom));
            goToRoad.Add(GetPhrase(Localizer.Loc.In, orderInfo.TimeFrom));
            cell = new PdfPCell(goToRoad) { BorderWidth = 0f };
            table.AddCell(cell);

            var goFromRoad = new Paragraph();
            goFromRoad.Add(GetPhrase(Localizer.Loc.IAmBackInDay, orderInfo.DateTo));
            goFromRoad.Add(GetPhrase(Localizer.Loc.In, orderInfo.TimeTo));
            cell = new PdfPCell(goFromRoad) { BorderWidth = 0f };
            table.AddCell(cell);

            // Sums the length of every distance that has both a start and an end time; distances
            // missing either one add nothing. Only days and hours are printed below.
            int days = 0, hours = 0, minutes = 0;
            foreach (var distance in travelOrder.Distances)
            {
                if (distance.DateHourFrom.HasValue)
                {
                    if (distance.DateHourTo.HasValue)
                    {
                        // For example, if earlier legs have left days 0, hours 13 and minutes 45,
                        // a leg lasting 1 day 12 hours 35 minutes raises them to days 1, hours 25
                        // and minutes 80 before the carry below.
                        days += distance.DateHourTo.Value.Subtract(distance.DateHourFrom.Value).Days;
                        hours += distance.DateHourTo.Value.Subtract(distance.DateHourFrom.Value).Hours;
                        minutes += distance.DateHourTo.Value.Subtract(distance.DateHourFrom.Value).Minutes;

                        // The carry runs after every leg, not once at the end. The hour added by a
                        // minute overflow is folded into days together with the other hours.
                        // Continuing the example: days = 1 + (25 + 80/60)/24 = 2, hours = (25 +
                        // 80/60) % 24 = 2, minutes = 80 % 60 = 20.
                        days = (days + (hours + minutes / 60) / 24);
                        hours = (hours + minutes / 60) % 24;
                        minutes = (minutes % 60);
                    }
                }
            }

            var overallTime = new TimeSpan(0, minutes, 0);
            hours = hours + overallTime.Hours;


            var days4travelSection = new Paragraph();
            days4travelSection.Add(GetPhrase(Localizer.Loc.ISpentDaysTraveling, days.ToString()));
            days4travelSection.Add(GetPhrase(Localizer.Loc.Hours.ToLower(), hours.ToString()));
            cell = new PdfPCell(days4travelSection) { BorderWidth = 0f };
            table.AddCell(cell);

            // The table of costs goes straight into a cell of the outer single-column table,
            // between the time summary and the four signature columns.
            PdfPTable calculationTable = GetCalculationTable(travelOrder, reportCosts, subject);
            table.AddCell(calculationTable);

            // Four columns: a row of four dotted signature lines, followed by a row of their four
            // labels underneath.
            var innerTable = new PdfPTable(4);
            cell = new PdfPCell(new Paragraph(MakeLine(".", 20))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(MakeLine(".", 20))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(MakeLine(".", 20))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(MakeLine(".", 20))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.BillingFiled, _textFont))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.LiquidatedBy, _textFont))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.ControlledBy, _textFont))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(new Paragraph(new Chunk(Localizer.Loc.Concurrent, _textFont))) { BorderWidth = 0 };
            innerTable.AddCell(cell);
            cell = new PdfPCell(innerTable) { BorderWidth = 0, PaddingTop = 25f };
            table.AddCell(cell);

            table.HorizontalAlignment = Element.ALIGN_RIGHT;

            // The extra 30 points of left padding separate the cost account from the certificate
            // column on the left.
            return new PdfPCell(table) { BorderWidth = 0f, Padding = 0f, PaddingTop = 12f, PaddingLeft = 30f, HorizontalAlignment = Element.ALIGN_RIGHT };
        }

        /// <summary>
        /// Every cell is described as a MultipleHeader in reading order, and the list is handed to
        /// PrintPnHrHelper.GetMultipleHeaderTable together with three column widths in the ratio 6
        /// : 1.75 : 2.25. Each section opens with a bold title spanning the first two columns and a
        /// section-total label in the third column. That label's rowspan counts the title row, one
        /// row per label/value pair below it, and one blank pair.
        /// </summary>
        private PdfPTable GetCalculationTable(TravelOrderAllDataResponse travelOrder, IEnumerable<TravelOrderOtherCostItemValue> reportCosts, PaSubject subject)
        {
            var orderInfo = _travelOrdersHRReportService.GetTravelOrderInfo(travelOrder, subject);
            var printPnHr = new PrintPnHrHelper(null);
            var columnWidths = new float[] { 6f, 1.75f, 2.25f };
            var headers = new List<MultipleHeader>
            {
                AddMultipleHeader($"1) {Localizer.Loc.DailyAllows}", colspan: 2, isBold: true),
                AddMultipleHeader($"1. {Localizer.Loc.DailyAllowsTotal}", rowspan: 4, verticalAligment: Element.ALIGN_TOP),
                AddMultipleHeader($" {Localizer.Loc.DailyAllowsBy} {Localizer.Loc.DomesticCurrency} {orderInfo.DailyAllowTotal}"),
                AddMultipleHeader($"{orderInfo.DailyAllowTotal}"),
                AddMultipleHeader($"{Localizer.Loc.DailyAllowsAddedValue}"),
                AddMultipleHeader($""),
                AddMultipleHeader($"{Localizer.Loc.PercentageBonus}"),
                AddMultipleHeader($""),
            };

            string costFormat = "{0:N2}";
            var costsForTransportation = reportCosts.Where(s => s.TrvlType == 0);
            headers.Add(AddMultipleHeader($"2) {Localizer.Loc.TransportationCost}", colspan: 2, isBold: true));
            // Rowspan is the cost count plus 2: the title row, one row per cost, and the blank
            // pair added after the loop. With two transport costs the label spans 4 rows.
            headers.Add(AddMultipleHeader($"2. {Localizer.Loc.TransportationTotal}", rowspan: costsForTransportation.Count() + 2, verticalAligment: Element.ALIGN_TOP));
            foreach (var cost in costsForTransportation)
            {
                // Transport rows are labelled by Note, whereas hotel rows use Name.
                headers.Add(AddMultipleHeader(cost.Note));
                headers.Add(AddMultipleHeader(string.Format(costFormat, cost.RoundExpenses)));
            }

            // This blank pair fills the last row that the section-total label spans, so every
            // section ends with an empty line for handwritten entries.
            headers.Add(AddMultipleHeader($""));
            headers.Add(AddMultipleHeader($""));

            var costsForHotels = reportCosts.Where(s => s.TrvlType == 2);
            headers.Add(AddMultipleHeader($"3) {Localizer.Loc.OvernightExpenses}", colspan: 2, isBold: true));
            headers.Add(AddMultipleHeader($"3. {Localizer.Loc.OvernightTotal}", rowspan: costsForHotels.Count() + 2, verticalAligment: Element.ALIGN_TOP));
            foreach (var cost in costsForHotels)
            {
                headers.Add(AddMultipleHeader(cost.Name));
                headers.Add(AddMultipleHeader(string.Format(costFormat, cost.RoundExpenses)));
            }

            headers.Add(AddMultipleHeader($""));
            headers.Add(AddMultipleHeader($""));

            var costsForOtherExpenses = reportCosts.Where(s => s.TrvlType == 1);
            headers.Add(AddMultipleHeader($"4) {Localizer.Loc.OtherExpenses}", colspan: 2, isBold: true));
            headers.Add(AddMultipleHeader($"4. {Localizer.Loc.ExpensesTotal}", rowspan: costsForOtherExpenses.Count() + 2, verticalAligment: Element.ALIGN_TOP));
            foreach (var cost in costsForOtherExpenses)
            {
                // Other expenses show the Note when it has text and fall back to Name otherwise.
                var name = string.IsNullOrEmpty(cost.Note) ? cost.Name : cost.Note;
                headers.Add(AddMultipleHeader(name));
                headers.Add(AddMultipleHeader(string.Format(costFormat, cost.RoundExpenses)));
            }

            headers.Add(AddMultipleHeader($""));
            headers.Add(AddMultipleHeader($""));

            // A missing travelOrder, Totals or Total all give 0, which prints as 0.00.
            var stringExpenceTotal = string.Format(costFormat, (travelOrder?.Totals?.Total).GetValueOrDefault());
            headers.Add(AddMultipleHeader($"{Localizer.Loc.ExpensesTotal1234}", colspan: 2, isBold: true));
            headers.Add(AddMultipleHeader($"{stringExpenceTotal}", horizontalAlignment: Element.ALIGN_RIGHT));
            // The advance received is left blank, so the amount remaining to be paid below repeats
            // the expense total unchanged.
            headers.Add(AddMultipleHeader($"{Localizer.Loc.AdvancedPaymentReceived}", colspan: 2, isBold: true));
            headers.Add(AddMultipleHeader($""));
            // Colspan 3 makes this closing line span the full width of the table.
            headers.Add(AddMultipleHeader($"{Localizer.Loc.RemainsToBePayedRefund}:   {stringExpenceTotal} {Localizer.Loc.DomesticCurrency}", colspan: 3));

            return printPnHr.GetMultipleHeaderTable(columnWidths, headers);
        }

        /// <summary>
        /// Builds a 9-point label followed by an underlined value. The length arguments only matter
        /// when value has text: with the defaults, "Zagreb" becomes 5 underlined spaces, the word
        /// and 15 underlined spaces. When value is null or empty, SetLineOrUnderline ignores the
        /// lengths and draws a fixed blank of 20 underlined spaces.
        /// </summary>
        private Phrase GetPhrase(string text, string value, int lengthBefore = 5, int lengthAfter = 15)
        {
            var phrase = new Phrase();
            phrase.Add(new Chunk(text, _textFont));
            if (string.IsNullOrEmpty(value))
            {
                var emptySpace = SetLineOrUnderline(string.Empty, lengthBefore, lengthAfter);
                phrase.Add(emptySpace);
            }
            else
            {
                var valueChunk = SetLineOrUnderline(value, lengthBefore, lengthAfter);
                phrase.Add(valueChunk);
            }

            return phrase;
        }

        /// <summary>
        /// Like GetPhrase, but it wraps the result in a borderless cell and pads a non-empty value
        /// with 5 underlined spaces on each side.
        /// </summary>
        private PdfPCell GetCell(string text, string value, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            var paragraph = new Paragraph();
            paragraph.Add(new Chunk(text, _textFont));
            if (string.IsNullOrEmpty(value))
            {
                var emptySpace = SetLineOrUnderline(string.Empty, 5);
                paragraph.Add(emptySpace);
            }
            else
            {
                var valueChunk = SetLineOrUnderline(value, 5, 5);
                paragraph.Add(valueChunk);
            }
            return new PdfPCell(paragraph) { HorizontalAlignment = horizontalAlignment, BorderWidth = 0f };
        }

        /// <summary>
        /// Maps the arguments straight onto a MultipleHeader for the calculation table. isBold
        /// picks the 7-point bold font instead of the normal one, and by default a cell has a
        /// bottom border, a minimum height of 16 and is vertically centred.
        /// </summary>
        private MultipleHeader AddMultipleHeader(string text, int colspan = 1, int rowspan = 1, int horizontalAlignment = Element.ALIGN_LEFT, int verticalAligment = Element.ALIGN_MIDDLE, bool isBold = false, bool isHeader = false,
            bool isColored = false, bool borderBootom = true, int minHeight = 16)
        {
            return new MultipleHeader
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
        /// Underlines with a 0.5-point line placed 1.5 points below the baseline. Text is padded
        /// with lengthBefore and lengthAfter spaces that are underlined too, so the line runs past
        /// the value on both sides like a filled-in form field.
        /// </summary>
        private Phrase SetLineOrUnderline(string text, int lengthBefore = 5, int lengthAfter = 15)
        {
            var result = new Phrase();
            const float offset = 0.5f;
            if (!string.IsNullOrEmpty(text))
            {
                var beforeText = new Chunk(MakeLine(" ", lengthBefore), _textFont);
                beforeText.SetUnderline(offset, -1.5f);

                var afterText = new Chunk(MakeLine(" ", lengthAfter), _textFont);
                afterText.SetUnderline(offset, -1.5f);

                var middleText = new Chunk(text, _textFont);
                middleText.SetUnderline(offset, -1.5f);

                result.Add(beforeText);
                result.Add(middleText);
                result.Add(afterText);
            }
            else
            {
                var spaceText = new Chunk(MakeLine(" ", 20), _textFont);
                spaceText.SetUnderline(offset, -1.5f);
                result.Add(spaceText);
            }

            return result;
        }

        /// <summary>
        /// Repeats character length times; for example, (".", 3) gives "...". A length of 1 or less
        /// still returns one copy of character.
        /// </summary>
        private string MakeLine(string character, int length)
        {
            var line = character;
            var result = character;
            for (int i = 1; i < length; i++)
            {
                result = result + line;
            }

            return result;
        }

        /// <summary>
        /// A4 turned to landscape with 10-point margins. The writer has to be attached before Open,
        /// and the document has to be open before the page builders add content. CloseStream is
        /// false so that closing the document leaves the stream open, and this class disposes it
        /// itself.
        /// </summary>
        private PdfWriter GetPdfWriter(MemoryStream memoryStream)
        {
            Document = new Document(PageSize.A4.Rotate());
            Document.SetMargins(10, 10, 10, 10);
            var writer = PdfWriter.GetInstance(Document, memoryStream);
            writer.CloseStream = false;

            Document.Open();
            return writer;
        }

        /// <summary>
        /// Copies the bytes out before the stream is disposed; the using block in GetBytes disposes
        /// the stream a second time, which MemoryStream allows.
        /// </summary>
        private byte[] GetByteArray(MemoryStream memoryStream, PdfWriter writer)
        {
            var content = memoryStream.ToArray();
            memoryStream.Position = 0;
            memoryStream.Dispose();
            writer.Close();

            return content;
        }
    }
}
