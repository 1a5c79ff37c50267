/*
 * Builds a travel order PDF and returns its bytes. GetBytes fetches the current company's settings
 * and then, by their CompanyId, the company subject record through the Pantheon API clients. It
 * creates the print helper and writes into an in-memory stream in a fixed order: the opening
 * paragraph, the travel allowance table, the transport table, the other-expense tables, the
 * amount-to-pay and signature tables, and the closing confirmation lines. GetTravelOrderInfo turns
 * the order and subject into display strings and totals, and every section calls it again. The
 * helper and system parameters sit in fields that GetBytes replaces on each call and that every
 * section builder reads.
 */
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models.TravelOrders;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class TravelOrdersHRReportService : ITravelOrdersHRReportService
    {
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        /// <summary>
        /// Both fields are null until GetBytes assigns them. GetParagraphData and the table
        /// builders read them, so those builders only work after GetBytes has set them for the
        /// current order.
        /// </summary>
        private PrintPnHrHelper _printHelper;
        private PaSysParams _sysParams;

        public TravelOrdersHRReportService(
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient)
        {
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
        }

        /// <summary>
        /// Sections are appended to the helper's document in call order, so reordering the section
        /// calls reorders the printed PDF. The sysParams currency is appended to every money amount
        /// except converted-free expense lines.
        /// </summary>
        public async Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams)
        {
            _sysParams = sysParams;

            _printHelper = new PrintPnHrHelper(GetDocumentData());

            var companySettings = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            // This lookup needs the CompanyId returned by the previous call. The subject's Town
            // later becomes CityFrom, the starting city of the first transport leg and of the
            // signature line.
            var subject = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = companySettings.CompanyId });

            using (var workStream = new System.IO.MemoryStream())
            {
                var pdfWriter = _printHelper.GetPdfWriter(workStream);

                _printHelper.SetFirstParagraph(GetParagraphData(travelOrder, subject), GetParagraphHeaderData(travelOrder, subject));
                GetTravelCalculationTable(travelOrder, subject);
                GetTransportCalculationTable(travelOrder, subject);
                GetOtherExpensesTable(travelOrder, subject);
                GetToBePaidTable(travelOrder, subject);
                AddSignatures();

                // The document is closed before the bytes are read so iTextSharp finishes writing
                // the PDF into the stream. Anything added after this point would not reach the
                // output.
                _printHelper.Document.Close();
                return _printHelper.GetBytes(workStream, pdfWriter);
            }
        }

        /// <summary>
        /// The document is named after the current user's company, with the localized travel orders
        /// label as its description.
        /// </summary>
        public PrintDocumentData GetDocumentData()
        {
            return new PrintDocumentData
            {
                Descriptor = new PrintDocumentDescriptor
                {
                    DocumentName = CurrentUser.CompanyName,
                    Description = Localizer.Loc.TravelOrders

                }
            };
        }

        /// <summary>
        /// Returns label/value pairs in a fixed order for the opening paragraph. The daily
        /// allowance value is the already formatted Totals.DailyAllows, for example "12.50"
        /// followed by the system currency.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetParagraphData(TravelOrderAllDataResponse travelOrder,
            PaSubject subject)
        {
            var info = GetTravelOrderInfo(travelOrder, subject);

            var data = new List<KeyValuePair<string, string>>();
            // Combines destination node and city, e.g. node "N1" and city "X" give "N1, X". A null
            // node leaves the field empty even when a city is known.
            var toDistance = info.DistanceTo == null
                ? string.Empty
                : $"{info.DistanceTo}, {info.CityTo}";

            data.Add(new KeyValuePair<string, string>(Localizer.Loc.ISpecifyThat, info.Worker));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.AtWork, travelOrder.Header.Job));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.OfficiallyLeavesOn, info.DateFrom));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.In, toDistance));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.To, info.DateTo));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.DailyAllow, info.DailyAllowTotal + " " + _sysParams.Currency));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.WithTheAssignment, info.PurposeFrom));
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.IApproveTheUse, travelOrder.Header.Vehicle));
            // The advance payment value is deliberately blank so it can be filled in on paper.
            data.Add(new KeyValuePair<string, string>(Localizer.Loc.IApproveAnAdvancePaymentOf, string.Empty));

            return data;
        }

        /// <summary>
        /// Returns five strings: the order-number label, AcKey, the starting city with a trailing
        /// comma and space, the departure date, and the authorizing officer label in parentheses.
        /// </summary>
        public string[] GetParagraphHeaderData(TravelOrderAllDataResponse travelOrder,
            PaSubject subject)
        {
            var info = GetTravelOrderInfo(travelOrder, subject);

            var data = new List<string>
            {
                $"{Localizer.Loc.TravelOrderNo}:",
                info.AcKey,
                $"{info.CityFrom}, ",
                info.DateFrom,
                $"({Localizer.Loc.AuthorizingOfficer})"
            };

            return data.ToArray();
        }

        private void GetTravelCalculationTable(TravelOrderAllDataResponse travelOrder, PaSubject subject)
        {
            var info = GetTravelOrderInfo(travelOrder, subject);
            var widths = new float[] { 1.25f, 1.25f, 1.25f, 1.25f, 1.25f, 1.25f, 1.25f, 1.25f };

            // The spans are chosen so every row fills the eight equal columns. Row one is the
            // title over seven columns plus the total, which spans three rows. Row two is
            // departure and arrival over two columns each, plus three cells spanning two rows. Row
            // three holds the four date/hour labels. Row four holds the eight values.
            var headerData = new List<MultipleHeader>
            {
                AddMultipleHeader(Localizer.Loc.TravelAccount, 7, 1, true, true),
                AddMultipleHeader(Localizer.Loc.TotalAmount, 1, 3, true),
                AddMultipleHeader(Localizer.Loc.Departure, 2),
                AddMultipleHeader(Localizer.Loc.Arrival, 2),
                AddMultipleHeader(Localizer.Loc.NumberOfHours, 1, 2),
                AddMultipleHeader(Localizer.Loc.NumberOfDailyAllowance, 1, 2),
                AddMultipleHeader(Localizer.Loc.DailyAllowAmount, 1, 2),
                AddMultipleHeader(Localizer.Loc.Date),
                AddMultipleHeader(Localizer.Loc.Hour),
                AddMultipleHeader(Localizer.Loc.Date),
                AddMultipleHeader(Localizer.Loc.Hour),
                AddMultipleHeader(info.DateFrom),
                AddMultipleHeader(info.TimeFrom),
                AddMultipleHeader(info.DateTo),
                AddMultipleHeader(info.TimeTo),
                AddMultipleHeader(info.NumberOfHours),
                AddMultipleHeader(info.NumberOfDailyAllows),
                AddMultipleHeader($"{info.DailyAllowAmount} {_sysParams.Currency}"),
                AddMultipleHeader($"{info.DailyAllowTotal} {_sysParams.Currency}",1,1, true, true)
            };

            _printHelper.AddTableWithMultipleHeaders(widths, headerData);
        }


        private void GetTransportCalculationTable(TravelOrderAllDataResponse travelOrder, PaSubject subject)
        {
            // As in every table here, the widths sum to 10, and the right-hand column is 1.25, so
            // the amount columns line up across tables.
            var widths = new float[] { 1.75f, 1.75f, 1.75f, 1.75f, 1.75f, 1.25f };
            // This rowspan is for the blank right-hand column: the title row, the two heading rows
            // and one row per leg. The loop below prints every leg, including ordinal 0.
            var countItems = travelOrder.Distances.Count() + 3;

            // Example with two legs: countItems is 5, so the blank column covers the title row,
            // the two heading rows and both leg rows. The closing row's sixth cell then falls into
            // that column and receives the distance total.
            var headerData = new List<MultipleHeader>
            {
                AddMultipleHeader(Localizer.Loc.CalculationOfTransportationCosts, 5, 1, true, true),
                AddMultipleHeader(string.Empty, 1, countItems, true),
                AddMultipleHeader(Localizer.Loc.Relation, 2),
                AddMultipleHeader(Localizer.Loc.VehicleType, 1, 2),
                AddMultipleHeader(Localizer.Loc.ClassInKm, 1, 2),
                AddMultipleHeader(Localizer.Loc.ForTransportationAmount, 1, 2),
                AddMultipleHeader(Localizer.Loc.From),
                AddMultipleHeader(Localizer.Loc.To)
            };

            var info = GetTravelOrderInfo(travelOrder, subject);
            // The relation chains legs. The first leg runs from the company town, and each later
            // leg starts at the previous leg's city. For example, legs to A and then B print as
            // town→A and A→B.
            string fromCity = info.CityFrom;
            var moneyFormat = "{0:N2}";
            foreach (var item in travelOrder.Distances)
            {
                headerData.Add(AddMultipleHeader(fromCity));
                headerData.Add(AddMultipleHeader(item.City));
                headerData.Add(AddMultipleHeader(travelOrder.Header.Vehicle));
                headerData.Add(AddMultipleHeader(item?.Km.ToString() ?? string.Empty));
                headerData.Add(AddMultipleHeader(string.Format(moneyFormat, item?.Mileage)));
                fromCity = item.City;
            }
            // Five empty cells fill the left columns of the closing row, so the distance total
            // lands in the right-hand column.
            headerData.Add(AddMultipleHeader(string.Empty));
            headerData.Add(AddMultipleHeader(string.Empty));
            headerData.Add(AddMultipleHeader(string.Empty));
            headerData.Add(AddMultipleHeader(string.Empty));
            headerData.Add(AddMultipleHeader(string.Empty));
            headerData.Add(AddMultipleHeader(info.DistanceTotal));

            _printHelper.AddTableWithMultipleHeaders(widths, headerData);
        }

        private void GetOtherExpensesTable(TravelOrderAllDataResponse travelOrder, PaSubject subject)
        {
            // There are three columns: a wide description, the amount, and the blank right column
            // that spans the rows below the title.
            var widths = new float[] { 7f, 1.75f, 1.25f };
            var countItems = travelOrder.Expenses.Count()+3;
            var moneyFormat = "{0:N2}";

            var headerData = new List<MultipleHeader>
            {
                AddMultipleHeader(Localizer.Loc.CalculationOfOtherCostsDescriptionOfCosts, 1, 1,true, true),
                AddMultipleHeader(Localizer.Loc.Amount),
                AddMultipleHeader(string.Empty, 1, countItems, true)
            };

            foreach (var item in travelOrder.Expenses)
            {
                // A zero FxRate is treated as 1, so the currency price is printed unconverted. The
                // amount keeps the expense's own currency code; a converted amount carries the
                // system currency.
                var value = item.PriceCurrency * (item.FxRate == decimal.Zero ? 1 : item.FxRate);
                // The note replaces the expense name whenever it is non-empty.
                var name = string.IsNullOrEmpty(item.Note) ? item.Name : item.Note;
                headerData.Add(AddMultipleHeader(name, 1, 1, false, false, true, 5, 20, 0));
                var amount = string.Format(moneyFormat, value);
                headerData.Add(AddMultipleHeader(($"{amount} {(item.FxRate == decimal.Zero ? item.Currency : _sysParams.Currency)}")));
            }
            // The expense list is emitted as its own table before the totals table, which reuses
            // the same widths so the columns align.
            _printHelper.AddTableWithMultipleHeaders(widths, headerData);

            var info = GetTravelOrderInfo(travelOrder, subject);
            var lineLength = _printHelper.MakeLine("_", 15);
            // The advance-payment sentence leaves three fill-in gaps built by MakeLine from 15
            // underscores.
            var receivedPayment = $"{Localizer.Loc.AdvancePaymentReceived} {lineLength} {Localizer.Loc.ByOrder} {lineLength} / {lineLength}";

            var otherExpenses = string.Format(moneyFormat, info.ExpenseTotal);
            var total = string.Format(moneyFormat, info.Total);
            // The totals are laid out as three rows of three cells. Row one puts the other-expense
            // total in the right column. Row two has the Total label in the middle and the grand
            // total on the right. Row three has the advance-payment line across two columns and an
            // empty right cell.
            var totalData = new List<MultipleHeader>
            {
                AddMultipleHeader(string.Empty),
                AddMultipleHeader(string.Empty),
                AddMultipleHeader($"{otherExpenses} {_sysParams.Currency}"),
                AddMultipleHeader(string.Empty),
                AddMultipleHeader($"{Localizer.Loc.Total}"),
                AddMultipleHeader($"{total} {_sysParams.Currency}"),
                AddMultipleHeader(receivedPayment,2),
                AddMultipleHeader(string.Empty)
            };

            _printHelper.AddTableWithMultipleHeaders(widths, totalData);
        }

        private void GetToBePaidTable(TravelOrderAllDataResponse travelOrder, PaSubject subject)
        {
            var info = GetTravelOrderInfo(travelOrder, subject);
            var widths = new float[] { 8.75f, 1.25f };
            var moneyFormat = "{0:N2}";

            // The amount printed here is the same Totals.Total shown in the preceding totals
            // table.
            var paymentDifference = string.Format(moneyFormat, info.Total);
            var headerData = new List<MultipleHeader>
            {
                AddMultipleHeader(Localizer.Loc.RemainsForPaymentReturnAmount, 1, 1, true, true),
                AddMultipleHeader($"{paymentDifference} {_sysParams.Currency}")
            };

            _printHelper.AddTableWithMultipleHeaders(widths, headerData);

            // The signature row's widths also sum to 10. Each cell gets a minimum height of 45
            // instead of the default 20, which makes this row taller than the others.
            var signaturesWidths = new float[] { 5f, 2f, 3f };
            var signaturesCity = info.CityFrom;
            // The date is the server's current date when printing, not a travel date.
            var signaturesDay = DateTime.Now.ToString(Localizer.Loc.DateFormat);
            var date = $"{Localizer.Loc.In} {signaturesCity}, {Localizer.Loc.Day} {signaturesDay}";

            var headerSignaturesData = new List<MultipleHeader>
            {
                AddMultipleHeader(date,1,1,false,false,true,6, 45),
                AddMultipleHeader(Localizer.Loc.Attachment,1,1, false, false, true, 4, 45),
                AddMultipleHeader(Localizer.Loc.Applicant, 1, 1, false, false, true, 6, 45)
            };

            _printHelper.AddTableWithMultipleHeaders(signaturesWidths, headerSignaturesData);
        }

        /// <summary>
        /// Factory for one table cell. The table builders pass cells in reading order, and the
        /// helper's row layout depends on the colspan and rowspan given here. Font is left null for
        /// every cell.
        /// </summary>
        private MultipleHeader AddMultipleHeader(
            string text,
            int colspan = 1,
            int rowspan = 1,
            bool isHeader = false,
            bool isColored = false,
            bool borderBootom = true,
            int verticalAligment = 5,
            int minHeight = 20,
            int horizontalAlignment=1)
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
                HorizontalAlignment= horizontalAlignment,
                Font = null
            };
        }

        /// <summary>
        /// Adds plain paragraphs straight to the helper's document, after the tables. It must run
        /// before the document is closed in GetBytes. The "\n" paragraph inserts a blank line
        /// between the confirmation text and the right-aligned dotted line of 30 characters from
        /// MakeLine.
        /// </summary>
        private void AddSignatures()
        {
            var firstParagraph = new iTextSharp.text.Paragraph(Localizer.Loc.IConfirmThatTheOfficialTravelUnderThisOrderHasBeenMadeAndThePaymentCanBeMade, _printHelper._textFont)
            {
                Alignment = iTextSharp.text.Element.ALIGN_LEFT
            };
            _printHelper.Document.Add(firstParagraph);
            _printHelper.Document.Add(new iTextSharp.text.Paragraph("\n"));

            var signaturePlace = new iTextSharp.text.Paragraph(_printHelper.MakeLine(".", 30))
            {
                Alignment = iTextSharp.text.Element.ALIGN_RIGHT
            };
            _printHelper.Document.Add(signaturePlace);

            var signature = new iTextSharp.text.Paragraph($"({Localizer.Loc.AuthorizingOfficer})", _printHelper._textFont)
            {
                Alignment = iTextSharp.text.Element.ALIGN_RIGHT
            };
            _printHelper.Document.Add(signature);
        }

        /// <summary>
        /// Builds all display values for one order. Dates and times are formatted with the
        /// localized DateFormat and the current culture's short time. Money totals are formatted
        /// with two decimals, except Total, which stays a decimal for callers to format. A missing
        /// Totals object yields zeros.
        /// </summary>
        public TravelOrderInfo GetTravelOrderInfo(TravelOrderAllDataResponse travelOrder,
            PaSubject subject)
        {
            var moneyFormat = "{0:N2}";
            var header = travelOrder.Header;

            // These header-based values survive only when the order has no legs. Otherwise they
            // are overwritten from the legs below.
            var dateFrom = header.Date.ToString(Localizer.Loc.DateFormat);
            var timeFrom = header.Date.ToShortTimeString();
            var nodeTo = string.Empty;
            var cityTo = string.Empty;
            var dateTo = string.Empty;
            var timeTo = string.Empty;

            var numberOfDays = 0;
            var numberOfHours = 0;
            var numberOfMinutes = 0;
            var purposeFrom = string.Empty;

            if (travelOrder.Distances.Count() > 0)
            {
                var distances = travelOrder.Distances.OrderBy(s => s.OrdinalNumber);
                // The departure date and time come from the first leg with a non-zero ordinal, and
                // are empty when every leg has OrdinalNumber 0. The header date is used only when
                // there are no legs at all.
                var first = distances.Where(s => s.OrdinalNumber != 0).FirstOrDefault();
                dateFrom = first?.DateHourFrom?.ToString(Localizer.Loc.DateFormat);
                timeFrom = first?.DateHourFrom?.ToShortTimeString();
                nodeTo = first?.Node;
                cityTo = first?.City;
                // The arrival date and time come from the leg with the highest ordinal. They are
                // empty when that leg has no DateHourTo.
                dateTo = distances.Last()?.DateHourTo?.ToString(Localizer.Loc.DateFormat) ?? string.Empty;
                timeTo = distances.Last()?.DateHourTo?.ToShortTimeString() ?? string.Empty;

                foreach (var dist in distances)
                {
                    // Legs missing either timestamp add nothing to the duration. TimeSpan
                    // components are summed separately and seconds are ignored. For example, a leg
                    // of 26 h 30 min contributes Days 1, Hours 2 and Minutes 30.
                    if (dist.DateHourFrom != null && dist.DateHourTo != null)
                    {
                        numberOfDays += dist.DateHourTo.Value.Subtract(dist.DateHourFrom.Value).Days;
                        numberOfHours += dist.DateHourTo.Value.Subtract(dist.DateHourFrom.Value).Hours;
                        numberOfMinutes += dist.DateHourTo.Value.Subtract(dist.DateHourFrom.Value).Minutes;
                        // Carry order matters: minutes are folded into hours before whole days are
                        // taken from hours. Example: a running total of 20 h 50 min plus a leg of
                        // 5 h 20 min gives 25 h 70 min. Days gain (25 + 70/60)/24 = 1, hours become (25 +
                        // 70/60) % 24 = 2, and minutes become 70 % 60 = 10.
                        numberOfDays += (numberOfHours + numberOfMinutes / 60) / 24;
                        // The minutes carry (numberOfMinutes / 60) is counted in the day carry
                        // above and in the hour total, which is reduced by % 24.
                        numberOfHours = (numberOfHours + numberOfMinutes / 60) % 24;
                        numberOfMinutes = (numberOfMinutes) % 60;
                    }
                }

                // The purpose is taken from the lowest-ordinal leg, which may be ordinal 0. The
                // departure values come from the first non-zero ordinal.
                purposeFrom = distances?.First().Purpose;
            }

            var dailyAllowTotal = travelOrder.Totals?.DailyAllows ?? decimal.Zero
                ;
            var distanceTotal = travelOrder.Totals?.Distances ?? decimal.Zero;

            var expenseTotal = travelOrder.Totals?.Expenses ?? decimal.Zero;

            var dailyAllowTotalStr = string.Format(moneyFormat, dailyAllowTotal);
            // The number of daily allowances and their amount are summed over all daily allowance
            // rows, independent of Totals.DailyAllows.
            var dailyAllowNo = travelOrder.DailyAllows.Sum(s=>s.DailyAllowNo);
            var dailyAllowValue = string.Format(moneyFormat, travelOrder.DailyAllows.Sum(s => s.Value));
            var distanceTotalStr = string.Format(moneyFormat, distanceTotal);
            var expenseTotalstr = string.Format(moneyFormat, expenseTotal);

            var total = travelOrder.Totals?.Total ?? decimal.Zero;

            var info = new TravelOrderInfo
            {
                AcKey = header.AcKey,
                Worker = header.WorkerFullName,
                Job = header.Job,
                DateFrom = dateFrom,
                DateTo = dateTo,
                TimeFrom = timeFrom,
                TimeTo = timeTo,
                DistanceFrom = travelOrder.Header.AcPlaceStart,
                CityFrom = subject?.Town == null ? string.Empty : subject.Town.Substring(subject.Town.LastIndexOf('-') + 1),
                DistanceTo = nodeTo,
                CityTo = cityTo,
                Vehicle = header.CarRegNo,
                NumberOfHours = string.Format($"{{0}} {Localizer.Loc.Day} {{1}} {Localizer.Loc.Hours} {{2}} {Localizer.Loc.Min}",
                                                    numberOfDays, numberOfHours, numberOfMinutes),
                DailyAllowTotal = dailyAllowTotalStr.ToString(),
                NumberOfDailyAllows = dailyAllowNo.ToString(),
                DailyAllowAmount = dailyAllowValue,
                DistanceTotal = distanceTotalStr,
                ExpenseTotal = expenseTotalstr,
                Total = total,
                Days = numberOfDays.ToString(),
                Hours = numberOfHours.ToString(),
                PurposeFrom = purposeFrom
            };

            return info;
        }
    }
}
