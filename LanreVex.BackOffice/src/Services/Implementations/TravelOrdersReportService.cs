/*
 * Builds a printable PDF for one business travel order and can also merge several such PDFs into
 * one. GetBytes stores the system parameters and a fresh PrintHelper in fields, then writes the
 * document top to bottom: a header block, two columns of notes, a travel-leg table, a table of
 * paid costs and one of costs not paid out, a totals row, and a signature block. Employee address,
 * departure and arrival places and the company town come from the Pantheon API clients, each
 * called with the current user's token. The private helpers read `_sysParams` and `_printHelper`,
 * so they only work after GetBytes has assigned both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;
using SELTATIX.Contracts.Enums;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class TravelOrdersReportService : ITravelOrdersReportService
    {
        /// <summary>
        /// Created anew by each GetBytes call and used by the table, note and signature helpers, so
        /// the last call's document is the one those helpers write into.
        /// </summary>
        private PrintHelper _printHelper;
        /// <summary>
        /// Supplies the company print text and the home currency. It is overwritten by each
        /// GetBytes call and must be set before GetDocumentData runs, because GetNotes reads it.
        /// </summary>
        private PaSysParams _sysParams;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiEmployeeClient _pantheonApiEmployeeClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;

        public TravelOrdersReportService(IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiEmployeeClient pantheonApiEmployeeClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient)
        {
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiEmployeeClient = pantheonApiEmployeeClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
        }

        /// <summary>
        /// Sections are added in the order they appear on the page, and every one of them must be
        /// added before Document.Close. The returned bytes are read from the stream only after the
        /// document is closed.
        /// </summary>
        public async Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams)
        {
            // Assigned before the next line, because GetDocumentData calls GetNotes, which reads
            // `_sysParams.AcCompanyPrtTextA`.
            _sysParams = sysParams;
            _printHelper = new PrintHelper(GetDocumentData(travelOrder));
            using (var stream = new MemoryStream())
            {
                // The writer is bound to the memory stream here and is passed back to
                // PrintHelper.GetBytes at the end so it can pull the finished bytes.
                var writer = _printHelper.GetPdfWriter(stream);
                _printHelper.SetHeader();
                _printHelper.AddLine(string.Empty, true);
                // Both note lists are awaited before AddNotes, because that call needs the left
                // and right columns together. The right column is fetched first, but AddNotes
                // still takes the left list as its first argument.
                var rightDescription = await GetRightDescriptions(travelOrder);
                var leftDescription = await GetLeftDescriptions(travelOrder);
                _printHelper.AddNotes(leftDescription, rightDescription);
                _printHelper.AddLine(Loc.TravelExpenses, true);
                _printHelper.AddTable(GetTravelExpenseCalculation(travelOrder));
                _printHelper.AddLine(Loc.DirectCostsPaid, useSmallFont: true);
                _printHelper.AddTable(GetExpenses(travelOrder, Loc.DirectCostsPaid, true));
                // Built ahead of time so the section, title included, can be left out when no
                // expense is flagged NotForPayment. The paid-costs table above is always added,
                // even when it is empty.
                var expenseNotForPayout = GetExpenses(travelOrder, Loc.ExpensesThatAreNotForPayout, false);
                if (expenseNotForPayout.Part.Data.Any())
                {
                    _printHelper.AddLine(Loc.ExpensesThatAreNotForPayout, useSmallFont: true);
                    _printHelper.AddTable(expenseNotForPayout);
                }
                _printHelper.AddTable(GetFooterTotals(travelOrder));
                // Runs before Close, because it adds the signature table straight to
                // `_printHelper.Document`.
                await AddSignatures(travelOrder);
                _printHelper.Document.Close();
                return _printHelper.GetBytes(stream, writer);
            }
        }

        /// <summary>
        /// Only forwards to GetMultiplePdfs and adds no behaviour of its own.
        /// </summary>
        public byte[] GetMultiBytes(List<byte[]> pdfByteContent)
        {
            return GetMultiplePdfs(pdfByteContent);
        }

        /// <summary>
        /// Copies every page of each input PDF, in list order, into one new document through
        /// PdfSmartCopy. Each reader is disposed once its pages are copied.
        /// </summary>
        public byte[] GetMultiplePdfs(List<byte[]> pdfByteContent)
        {
            using (var stream = new MemoryStream())
            {
                using (var document = new Document())
                {
                    using (PdfSmartCopy copy = new PdfSmartCopy(document, stream))
                    {
                        document.Open();
                        foreach (var p in pdfByteContent)
                        {
                            using (PdfReader reader = new PdfReader(p))
                            {
                                // PdfReader numbers pages from 1, so the loop runs from 1 to
                                // NumberOfPages inclusive.
                                for (int i = 1; i <= reader.NumberOfPages; i++)
                                    copy.AddPage(copy.GetImportedPage(reader, i));
                            }
                        }

                        // The document is closed inside the copy's using block so the merged PDF
                        // is fully written to the stream before ToArray reads it.
                        document.Close();
                    }
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Supplies the fixed module and document titles plus the three header notes. It depends on
        /// `_sysParams` already being set, because GetNotes reads it.
        /// </summary>
        public PrintDocumentData GetDocumentData(TravelOrderAllDataResponse travelOrder)
        {
            var documentData = new PrintDocumentData
            {
                Descriptor = new PrintDocumentDescriptor()
                {
                    ModuleLineWidth = 5,
                    ModuleName = Loc.StaffAndTravelOrders,
                    DocumentName = Loc.BusinessTravelOrders,
                    Description = Loc.ByAccountingForTravelOrders
                },
                Notes = GetNotes(travelOrder)
            };
            return documentData;
        }

        private IEnumerable<PrintDocumentNote> GetNotes(TravelOrderAllDataResponse travelOrder)
        {
            // The raw AcKey goes through InvoiceHelper.FormatAcKey before it is shown as the
            // document number.
            var formattedAcKey = InvoiceHelper.FormatAcKey(travelOrder.Header.AcKey);
            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Name = Loc.Company,
                    Description = _sysParams.AcCompanyPrtTextA
                },
                new PrintDocumentNote
                {
                    Name = Loc.Number,
                    Description = formattedAcKey
                },
                new PrintDocumentNote
                {
                    Name = Loc.Date,
                    Description = travelOrder.Header.Date.ToString(Loc.DateFormat)
                }
            };
        }

        /// <summary>
        /// Looks up the worker by name and document type to build the residence line. The remaining
        /// notes come straight from the order header.
        /// </summary>
        private async Task<IEnumerable<PrintDocumentNote>> GetLeftDescriptions(TravelOrderAllDataResponse travelOrder)
        {
            var seltatixWorker = await _pantheonApiEmployeeClient.GetByIdAndDocTypeTrvlAsync(CurrentUser.PantheonWebApiToken, travelOrder.Header.Worker, travelOrder.Header.DocumentType);
            // The address is joined from three optional parts, and the comma and space belong to
            // the post part. For example, Address "Main 1", Post "1000" and Town "City" give "Main
            // 1, 1000 City". With all three null the result is an empty string.
            var address = seltatixWorker?.Address == null ? string.Empty : seltatixWorker?.Address;
            var post = seltatixWorker?.Post == null ? string.Empty : ", " + seltatixWorker.Post + " ";
            var town = seltatixWorker?.Town == null ? string.Empty : seltatixWorker?.Town;
            var combinedAddress = address + post + town;
            // The last note has an empty name and description, so it prints as a blank row at the
            // end of the left column.
            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Name = Loc.AuthorizingOfficer,
                    Description = travelOrder.Header.ApprovedByFullName
                },
                new PrintDocumentNote
                {
                    Name = Loc.OrderingItToTravel,
                    Description = travelOrder.Header.Worker
                },
                new PrintDocumentNote
                {
                    Name = Loc.AtWork,
                    Description = travelOrder.Header.Job
                },
                new PrintDocumentNote
                {
                    Name = Loc.Residence,
                    Description = combinedAddress
                },
                new PrintDocumentNote
                {
                    Name = Loc.ItPaysForTravelExpenses,
                    Description = travelOrder.Header.Payer
                },
                new PrintDocumentNote
                {
                    Name = Loc.Status,
                    Description = travelOrder.Header.VerifyStatusName
                },
                new PrintDocumentNote
                {
                    Name = string.Empty,
                    Description = string.Empty
                }
            };
        }

        /// <summary>
        /// Produces the departure and arrival details for the right note column: place, time,
        /// vehicle and total time away.
        /// </summary>
        private async Task<IEnumerable<PrintDocumentNote>> GetRightDescriptions(TravelOrderAllDataResponse travelOrder)
        {
            // Legs are sorted by OrdinalNumber, so "first" and "last" below mean the lowest and
            // highest ordinal, not the order of the list.
            var orderedDistances = travelOrder.Distances.OrderBy(s => s.OrdinalNumber);
            string startingPoint, finishPoint;
            // With more than one leg, departure is taken from the first leg whose OrdinalNumber is
            // not 0. The order date is used when there is no such leg or it has no start time.
            if (orderedDistances.Count() > 1)
            {
                // Only the start is taken from a leg with a nonzero ordinal. The end is always the
                // last leg in ordinal order, and if that leg has no DateHourTo the arrival text is
                // empty.
                var firstNode = orderedDistances.FirstOrDefault(s => s.OrdinalNumber != 0);
                string startTimeTitle = firstNode?.DateHourFrom?.ToString(Loc.DateTime24Format) ?? travelOrder.Header.Date.ToString(Loc.DateTime24Format);
                startingPoint = startTimeTitle;
                var lastNode = orderedDistances.Last();
                string endTitle = lastNode?.DateHourTo?.ToString(Loc.DateTime24Format) ?? string.Empty;
                finishPoint = endTitle;
            }
            else
            {
                // With zero or one leg the same leg supplies both times. An empty list gives the
                // header date as the departure and an empty arrival.
                string startTimeTitle = orderedDistances?.FirstOrDefault()?.DateHourFrom?.ToString(Loc.DateTime24Format) ?? travelOrder.Header.Date.ToString(Loc.DateTime24Format);
                startingPoint = startTimeTitle;
                string endTitle = orderedDistances?.LastOrDefault()?.DateHourTo?.ToString(Loc.DateTime24Format) ?? string.Empty;
                finishPoint = endTitle;
            }

            // Time away is summed over every leg that has both times, including legs with
            // OrdinalNumber 0, which the distance table leaves out.
            var days = 0;
            var hours = 0;
            var minutes = 0;
            foreach (var node in orderedDistances)
            {
                if (node.DateHourFrom == null || node.DateHourTo == null)
                {
                    continue;
                }

                // Each leg adds the day, hour and minute parts of its own duration. A leg of 26h
                // 30m adds 1 day, 2 hours and 30 minutes.
                days += (node.DateHourTo.Value - node.DateHourFrom.Value).Days;
                hours += (node.DateHourTo.Value - node.DateHourFrom.Value).Hours;
                minutes += (node.DateHourTo.Value - node.DateHourFrom.Value).Minutes;
                // Carries overflow after each leg, so the shown parts stay below 60 minutes and 24
                // hours. Legs of 1h 50m and 0h 20m give 50 minutes after the first leg; the second
                // raises minutes to 70, which carries to 2 hours 10 minutes.
                hours += minutes / 60;
                minutes %= 60;
                days += hours / 24;
                hours %= 24;
            }

            // Each place is looked up by its AcPlaceStart or AcPlaceFinish key. A null result
            // leaves that place blank; otherwise the subject, address and post are printed on
            // separate lines.
            var placeOfDeparture = await _pantheonApiSubjectClient.GetTrvlSubjectAsync(CurrentUser.PantheonWebApiToken, travelOrder.Header.AcPlaceStart);
            string startOfIncome = placeOfDeparture != null ? $"{placeOfDeparture.Subject}{Environment.NewLine}{placeOfDeparture.Address}{Environment.NewLine}{placeOfDeparture.Post}" : string.Empty;
            var placeOfArrival = await _pantheonApiSubjectClient.GetTrvlSubjectAsync(CurrentUser.PantheonWebApiToken, travelOrder.Header.AcPlaceFinish);
            string endOfIncome = placeOfArrival != null ? $"{placeOfArrival.Subject}{Environment.NewLine}{placeOfArrival.Address}{Environment.NewLine}{placeOfArrival.Post}" : string.Empty;

            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Name = Loc.PlaceOfDeparture,
                    Description = startOfIncome
                },
                new PrintDocumentNote
                {
                    Name = Loc.DepartureOn,
                    Description = startingPoint
                },
                new PrintDocumentNote
                {
                    Name = Loc.WithUse,
                    Description = travelOrder.Header.CarRegNo
                },
                new PrintDocumentNote
                {
                    Name = Loc.EndOfIncome,
                    Description = endOfIncome
                },
                new PrintDocumentNote
                {
                    Name = Loc.ArrivalOf,
                    Description = finishPoint
                },
                new PrintDocumentNote
                {
                    Name = Loc.Away,
                    Description = $"{days} {Loc.Days} {hours} {Loc.Hour} {minutes} {Loc.Minutes}"
                }
            };
        }

        /// <summary>
        /// Pairs the ten unnamed column headers with three rows per travel leg under the
        /// travel-expenses title.
        /// </summary>
        private PrintDocumentSimpleTable GetTravelExpenseCalculation(TravelOrderAllDataResponse travelOrder)
        {
            var documentTableData = new PrintDocumentSimpleTable
            {
                Headers = GetDistanceHeaders(),
                Part = new PrintDocumentSubtablePart
                {
                    Title = Loc.TravelExpenses,
                    Data = GetDistanceData(travelOrder)
                }
            };
            return documentTableData;
        }

        /// <summary>
        /// Widths are relative weights, not absolute sizes. The ten entries must match the ten
        /// cells of every row built by GetDistanceData.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetDistanceHeaders()
        {
            var headers = new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 0.9f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 0.5f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 2f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 0.75f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 0.75f
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f
                }
            };
            return headers;
        }

        private IEnumerable<IEnumerable<string>> GetDistanceData(TravelOrderAllDataResponse travelOrder)
        {
            var tableItems = new List<List<string>>();
            // Legs with OrdinalNumber 0 are left out of the table, which matches the departure
            // rule in GetRightDescriptions.
            var fakeDistance = travelOrder.Distances.Where(s => s.OrdinalNumber != 0);
            // The "n2" format gives two decimals with the current culture's group separators, so
            // 1234.5 prints as "1,234.50" under an English culture.
            var formatString = "{0:n2}";
            foreach (var distance in fakeDistance ?? Enumerable.Empty<TravelOrderDistance>())
            {
                // Shows the per-km rate with the home currency and km label, such as "0.37
                // <currency>/<km>". The amount column uses Mileage, not Km times PriceKm.
                string priceKm = string.Format(formatString + " {1}/{2}", distance.PriceKm, _sysParams.Currency, Loc.Km);
                string riding = string.Format(formatString, distance.Mileage);
                // First row of three for each leg: departure date and time, destination node and
                // city, km, rate and amount. A missing DateHourFrom leaves both date and time
                // cells blank.
                var tableItem = new List<string>
                {
                    Loc.Transportation,
                    Loc.DepartureOn,
                    distance.DateHourFrom == null ? string.Empty : distance.DateHourFrom.Value.ToString(Loc.DateFormat),
                    Loc.At,
                    distance.DateHourFrom == null ? string.Empty : distance.DateHourFrom.Value.ToShortTimeString(),
                    Loc.InOn,
                    $"{distance.Node}, {distance.City}",
                    $"{distance.Km} {Loc.Km}",
                    priceKm,
                    $"{riding} {_sysParams.Currency}"
                };
                tableItems.Add(tableItem);
                // Second row: arrival date and time and the purpose of the leg. Its first and last
                // three cells are blank so it lines up under the first row.
                var tableItem1 = new List<string>
                {
                    string.Empty,
                    Loc.ArrivalOf,
                    distance.DateHourTo == null ? string.Empty : distance.DateHourTo.Value.ToString(Loc.DateFormat),
                    Loc.At,
                    distance.DateHourTo == null ? string.Empty : distance.DateHourTo.Value.ToShortTimeString(),
                    Loc.WithTheTask,
                    distance.Purpose,
                    string.Empty,
                    string.Empty,
                    string.Empty
                };
                tableItems.Add(tableItem1);
                // Third row: the odometer readings before and after the leg, placed in the
                // destination and km columns.
                var tableItem2 = new List<string>
                {
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    Loc.KmAtBeginning,
                    string.Format(formatString, distance.KMCounterBefore),
                    Loc.KmAtEnd,
                    string.Format(formatString, distance.KMCounterAfter),
                    string.Empty
                };
                tableItems.Add(tableItem2);
            }

            return tableItems;
        }

        /// <summary>
        /// The payout table lists daily allowances first and then expenses not flagged
        /// NotForPayment. The non-payout table has only the flagged expenses and no allowances.
        /// </summary>
        private PrintDocumentSimpleTable GetExpenses(TravelOrderAllDataResponse travelOrder, string title, bool isExpenseForPayout)
        {
            var documentTableData = new PrintDocumentSimpleTable
            {
                Headers = GetExpenseHeaders(),
                Part = new PrintDocumentSubtablePart
                {
                    Title = title,
                    Data = isExpenseForPayout 
                    ? GetDailyAllowData(travelOrder).Concat(GetExpensesData(travelOrder, isExpenseForPayout)) 
                    : GetExpensesData(travelOrder, isExpenseForPayout)
                }
            };
            return documentTableData;
        }

        /// <summary>
        /// Five columns: name, note, allowance count, amount in its own currency, and amount in
        /// home currency. The three numeric columns are right-aligned, and every row from the two
        /// data methods must supply five cells.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetExpenseHeaders()
        {
            var headers = new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                {
                    Name = Loc.CostName,
                    Width = 3f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Note,
                    Width = 3f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.NumberOfDailyAllowance,
                    Width = 1f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.ValueInCurrency,
                    Width = 1.5f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Value,
                    Width = 1.5f,
                    IsRightAlligned = true
                }
            };
            return headers;
        }

        private IEnumerable<IEnumerable<string>> GetDailyAllowData(TravelOrderAllDataResponse travelOrder)
        {
            var tableItems = new List<List<string>>();
            var formatString = "{0:n2}";
            // A null DailyAllows collection gives no rows rather than failing.
            foreach (var dailyAllow in travelOrder.DailyAllows ?? Enumerable.Empty<TravelOrderDailyAllow>())
            {
                string priceCurrencyDaily = string.Format(formatString, dailyAllow.Value);
                // Converts the allowance into home currency by multiplying by anFxRate, where a
                // zero rate counts as 1. A value of 20 at rate 1.95583 prints "39.12", and at rate
                // 0 it prints "20.00".
                string priceDaily = string.Format(formatString, dailyAllow.Value * (dailyAllow.anFxRate == decimal.Zero ? decimal.One : dailyAllow.anFxRate));
                var tableItem = new List<string>
                {
                    Loc.DailyAllow,
                    dailyAllow.DailyAllow,
                    dailyAllow.anDailyAllowNo.ToString(),
                    priceCurrencyDaily + " " + dailyAllow.Currency,
                    priceDaily + " " + _sysParams.Currency
                };
                tableItems.Add(tableItem);
            }

            return tableItems;
        }

        private IEnumerable<IEnumerable<string>> GetExpensesData(TravelOrderAllDataResponse travelOrder, bool isExpenseForPayout)
        {
            var tableItems = new List<List<string>>();
            var formatString = "{0:n2}";
            // The flag is inverted here: the payout table takes expenses where NotForPayment is
            // false, and the other table takes those where it is true.
            var fakeExpenses = !isExpenseForPayout
                ? travelOrder.Expenses.Where(x => x.NotForPayment) ?? Enumerable.Empty<TravelOrderExpense>()
                : travelOrder.Expenses.Where(x => !x.NotForPayment);
            foreach (var expense in fakeExpenses)
            {
                string priceCurrency = string.Format(formatString, expense.PriceCurrency);
                // The home-currency column starts as the stored Value. The two checks below may
                // replace it, and the later check wins when both match.
                string price = string.Format(formatString, expense.Value);
                // Only under the BG localization is a foreign-currency amount recomputed as
                // PriceCurrency × FxRate. A value of 10 at rate 1.95583 prints "19.56", while
                // other localizations keep the stored Value.
                if (Loc.CurrentLocalization == Localization.Code.BG && _sysParams.Currency != expense.Currency)
                {
                    price = string.Format(formatString, expense.PriceCurrency * expense.FxRate);
                }

                // When the expense is already in home currency, both money columns show
                // PriceCurrency whatever Value holds.
                if (_sysParams.Currency == expense.Currency)
                    price = string.Format(formatString, expense.PriceCurrency); 
                var tableItem = new List<string>
                {
                    expense.Name,
                    expense.Note,
                    string.Empty,
                    priceCurrency + " " + expense.Currency,
                    price + " " + _sysParams.Currency
                };
                tableItems.Add(tableItem);
            }

            return tableItems;
        }

        /// <summary>
        /// Returns one row with the home currency in the fourth column and the order total in the
        /// fifth. If Totals is null, string.Format renders the null argument as an empty string, so
        /// the total cell is blank.
        /// </summary>
        private IEnumerable<IEnumerable<string>> GetExpenseTotals(TravelOrderAllDataResponse travelOrder)
        {
            var priceCurrency = _sysParams.Currency;
            var formatString = "{0:n2}";
            var tableItems = new List<List<string>>();
            var tableItem = new List<string>
            {
                string.Empty,
                string.Empty,
                string.Empty,
                priceCurrency,
                string.Format(formatString, travelOrder.Totals?.Total)
            };
            tableItems.Add(tableItem);

            return tableItems;
        }

        /// <summary>
        /// Printed bold, with no title, below the expense tables.
        /// </summary>
        private PrintDocumentSimpleTable GetFooterTotals(TravelOrderAllDataResponse travelOrder)
        {
            var documentTableData = new PrintDocumentSimpleTable
            {
                Headers = GetFooterTotalHeader(),
                Part = new PrintDocumentSubtablePart
                {
                    Title = string.Empty,
                    Data = GetExpenseTotals(travelOrder),
                    IsBold = true
                }
            };
            return documentTableData;
        }

        /// <summary>
        /// The widths 3, 3, 1, 1.5 and 1.5 match GetExpenseHeaders, so the total lines up under the
        /// value columns. Only the last two headers have names.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetFooterTotalHeader()
        {
            var headers = new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 3f,
                    IsColored = false
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 3f,
                    IsColored = false
                },
                new PrintDocumentTableHeader
                {
                    Name = string.Empty,
                    Width = 1f,
                    IsColored = false
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Currency,
                    Width = 1.5f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Total,
                    Width = 1.5f,
                    IsRightAlligned = true
                }
            };
            return headers;
        }

        private async Task AddSignatures(TravelOrderAllDataResponse travelOrder)
        {
            // Six relative widths: a wide first column, then three signature columns separated by
            // thin spacer columns. SpacingBefore pushes the block 100 points below the totals.
            var table = new PdfPTable(new float[] { 4.2f, 1.8f, 0.2f, 1.8f, 0.2f, 1.8f })
            {
                WidthPercentage = 100,
                SpacingBefore = 100,
                SpacingAfter = 0
            };
            var companySettings = await _pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            // Company settings give the company ID, and that subject's Town supplies the place
            // shown in the block.
            var companyData = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, new GetByIdRequest { Id = companySettings.CompanyId });

            // Keeps only the text after the last '-', so "1000-Town" becomes "Town". Without a
            // '-', LastIndexOf returns -1, the substring starts at 0 and the whole town is kept.
            string placePointData = string.IsNullOrEmpty(companyData?.Town)
                ? string.Empty
                : companyData.Town.Substring(companyData.Town.LastIndexOf('-') + 1);

            // Cells fill the table row by row, six to a row, so every group of six calls below is
            // one printed row. Adding or removing a cell shifts all the cells after it.
            table.AddCell(_printHelper.GetBodyCell($"{Loc.Point}:{placePointData}", 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            // Second row: the print date, taken from the current local time rather than from the
            // order.
            table.AddCell(_printHelper.GetBodyCell($"{Loc.On}: {DateTime.Now.ToString(Loc.DateFormat)}", 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            // Third row: the accounting date, left blank when DateCalc is null.
            string excMondDate = travelOrder.Header.DateCalc != null ? travelOrder.Header.DateCalc.Value.ToString(Loc.DateFormat) : string.Empty;
            table.AddCell(_printHelper.GetBodyCell($"{Loc.AccountingDate}: {excMondDate}", 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            // Fourth row: the cells passed true sit in columns 2, 4 and 6, directly above the
            // cashier, authorizing officer and applicant labels in the last row.
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0, true));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0, true));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0, true));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            // Fifth row: the three signature labels, placed in the same columns as the cells
            // marked true above.
            table.AddCell(_printHelper.GetBodyCell(Loc.Cashier, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(Loc.AuthorizingOfficer, 0));
            table.AddCell(_printHelper.GetBodyCell(string.Empty, 0));
            table.AddCell(_printHelper.GetBodyCell(Loc.ApplicantRecipient, 0));
            // The table goes straight into the document, so this method must finish before
            // GetBytes closes the document.
            _printHelper.Document.Add(table);
        }
    }
}
