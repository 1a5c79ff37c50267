/*
 * Builds a printable cash report and returns it as the byte output of PrintHelper.GetPrintedData.
 * GetBytes picks one of two table layouts from the view model's DDW value: 1 sums entries per
 * payment method inside each currency, and any other value lists single entries grouped by payment
 * method and adds a grand total row. A descriptor and a block of header notes are built around the
 * table. GetBytes stores the system parameters in _sysParams before GetNotes reads them, so that
 * order must hold. The nested collections are lazy LINQ queries and only run when the print helper
 * enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Ajax.Utilities;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models.CashTransactions;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CashReportService : ICashReportService
    {
        #region Fields

        /// <summary>
        /// Instance state set on each GetBytes call; GetNotes reads it for the company note, so it
        /// holds the parameters of the most recent call.
        /// </summary>
        private PaSysParams _sysParams;

        /// <summary>
        /// Supplies the display name printed in the User note.
        /// </summary>
        private readonly IAuthInfo _authInfo;
        #endregion

        #region Constructors

        public CashReportService(IAuthInfo authInfo)
        {
            _authInfo = authInfo;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Entry point: chooses the table layout, adds the descriptor and notes, then hands the
        /// assembled document to the print helper for conversion to bytes.
        /// </summary>
        public byte[] GetBytes(CashReportData reportData)
        {
            // Must be assigned before GetNotes runs below, otherwise the company note would read a
            // null or stale value.
            _sysParams = reportData.PaSysParams;
            // This initial table is always replaced by one of the two branches.
            var table = new PrintDocumentTable();
            // The sort by currency, then payment method, sets the order in which currencies and
            // methods are first met, and so the order of subtables and rows.
            if (reportData.CashReportViewModel.DDW == 1)
            {
                //sum per PM
                table = GetPMTable(reportData.Items
                    .OrderBy(s => s.Currency)
                    .ThenBy(s => s.acPayMethod));
            }
            else
            {
                // Entries with a null or empty subject are dropped here, so they appear neither in
                // the subject rows nor in any subject total.
                table = GetSubjectTable(reportData.Items.Where(s => !string.IsNullOrEmpty(s.acSubject))
                                                        .OrderBy(s => s.Currency)
                                                        .ThenBy(s => s.acSubject));
            }

            // Subtables and parts are deferred queries over reportData.Items, re-evaluated each
            // time the print helper enumerates them.
            var document = new PrintDocumentData
            {
                Descriptor = GetDocumentDescriptor(reportData.CashReportViewModel),
                Notes = GetNotes(reportData.CashReportViewModel, reportData.DocTypes),
                Table = table,
            };

            return PrintHelper.GetPrintedData(document);
        }
        #endregion
        #region Helper methods

        /// <summary>
        /// The header description depends on DDW, while the module and document names are fixed.
        /// </summary>
        private PrintDocumentDescriptor GetDocumentDescriptor(CashReportViewModel model)
        {
            // Only DDW equal to 2 gives the by-subjects text; DDW 1 and every other value give the
            // by-payment-method text.
            var description = model.DDW == 2
                                ? Localizer.Loc.BySubjects
                                : Localizer.Loc.ByPaymentMethod;

            var docDescriptor = new PrintDocumentDescriptor
            {
                ModuleLineWidth = 4.5f,
                ModuleName = Localizer.Loc.MoneyAndCashRegister,
                DocumentName = Localizer.Loc.CashAccounting,
                Description = description,
            };

            return docDescriptor;
        }

        private IEnumerable<PrintDocumentNote> GetNotes(
            CashReportViewModel model,
            IEnumerable<LookupItemResponse> docTypes)
        {
            // With no document type selected, all lookup keys are joined with commas, so keys "A"
            // and "B" print as "A,B".
            var dt = model.DocumentType == null
                     ? string.Join(",", docTypes.Select(s => s.Key))
                     : model.DocumentType;

            // Five notes in fixed order: company, user, printout time from the local clock, period
            // range, and document types.
            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Name = Localizer.Loc.Company,
                    Description = _sysParams.AcCompanyPrtTextA,
                },
                new PrintDocumentNote
                {
                    Name = Localizer.Loc.User,
                    Description = _authInfo.DisplayName(),
                },
                new PrintDocumentNote
                {
                    Name = Localizer.Loc.PrintoutDate,
                    Description = System.DateTime.Now.ToString(Localizer.Loc.DateTimeFormat),
                },
                new PrintDocumentNote
                {
                    Name = Localizer.Loc.Period,
                    Description = $"{Localizer.Loc.From.ToLower()} {model.DateFrom.ToString(Localizer.Loc.DateFormat)} {Localizer.Loc.To.ToLower()} {model.DateTo.ToString(Localizer.Loc.DateFormat)}",
                },
                new PrintDocumentNote
                {
                    Name = Localizer.Loc.DocumentTypes,
                    Description = dt
                },                
            };
        }

        /*
         *PM type of table
         *
         */

        private PrintDocumentTable GetPMTable(IEnumerable<CashReportResponse> items)
        {
            // Unlike the subject table, no grand total is set here, so sums appear only per
            // currency.
            var table = new PrintDocumentTable
            {
                IsFirstColumnTitle = false,
                Headers = GetPMDocumentHeaders(),
                Subtables = GetPMSubtables(items),
            };
            return table;
        }

        /// <summary>
        /// Four columns; the rows built in GetPMSubtablePartData and GetPMTotals also have four
        /// cells, in the same order.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetPMDocumentHeaders()
        {
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader {Name = Localizer.Loc.PaymentMethod, Width = 4.0f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Receipt, Width = 1.5f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Expenditure, Width = 3.5f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Balance, Width = 1.0f, IsRightAlligned = true},
            };
        }

        private IEnumerable<PrintDocumentSubtable> GetPMSubtables(IEnumerable<CashReportResponse> items)
        {
            // One subtable per distinct currency, taken in the order the sorted items present
            // them.
            var currencies = items.Select(q => q.Currency).Distinct();

            // The full item list is passed on, and each helper filters it by currency again.
            var result = currencies.Select(id => new PrintDocumentSubtable
            {
                Notes = GetPMSubtableNotes(id),
                Parts = GetPMSubtableParts(id, items),
                Totals = GetPMSubtableTotals(id, items)
            });

            return result;
        }

        /// <summary>
        /// A single note showing the currency code above its subtable.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetPMSubtableNotes(string currency)
        {
            return new List<PrintDocumentNote>
            {
                 new PrintDocumentNote {Width = 4.0f, Name = Localizer.Loc.Currency, Description = currency},
            };
        }

        private IEnumerable<PrintDocumentSubtablePart> GetPMSubtableParts(string currency,
                                                                          IEnumerable<CashReportResponse> items)
        {
            // Each currency has one part, titled with the currency code, whose rows come only from
            // that currency's items.
            List<PrintDocumentSubtablePart> parts = new List<PrintDocumentSubtablePart>
                                  {
                                      new PrintDocumentSubtablePart
                                      {
                                          Title = currency,
                                          Data = GetPMSubtablePartData(items.Where(s=>s.Currency==currency)),
                                      }
                                  };


            return parts;
        }

        /// <summary>
        /// Collapses the items into one row per payment method code: its name, then summed receipt,
        /// expenditure and balance.
        /// </summary>
        private IEnumerable<IEnumerable<string>> GetPMSubtablePartData(IEnumerable<CashReportResponse> items)
        {
            var data = new List<List<string>>();
            var digitsFormat = "{0:n2}";
            // Example: two items with the same code and Prejemek 10 and 5.5 give one row whose
            // receipt cell is "15.50"; "n2" uses the current culture's separators.
            foreach (var pm in items.GroupBy(s=>s.acPayMethod))
            {
                // FirstOrDefault cannot be null here because the group key came from these same
                // items; the name is taken from the first item with that code.
                var pmName = items.Where(s=>s.acPayMethod==pm.Key).FirstOrDefault().NacinPlacNaziv;
                var prejemek = items.Where(s=>s.acPayMethod==pm.Key).Sum(s=>s.Prejemek);
                var izdatek = items.Where(s=>s.acPayMethod==pm.Key).Sum(s=>s.Izdatek);
                var saldo = items.Where(s=>s.acPayMethod==pm.Key).Sum(s=>s.Saldo);

                var newRow = new List<string>()
                        {
                            pmName,
                            string.Format(digitsFormat, prejemek),
                            string.Format(digitsFormat, izdatek),
                            string.Format(digitsFormat, saldo)
                        };
                data.Add(newRow);
            }

            return data;
        }

        /// <summary>
        /// Sums the currency's items into a total row labelled with the Total text, the lowercased
        /// Currency text and the code.
        /// </summary>
        private IEnumerable<string> GetPMSubtableTotals(string currency, IEnumerable<CashReportResponse> items)
        {
            var currencyList = items.Where(q => q.Currency == currency);
            return GetPMTotals(currencyList, $"{Localizer.Loc.Total} {Localizer.Loc.Currency.ToLower()} {currency}");
        }        

        /// <summary>
        /// A null sequence gives zero sums; cells follow the header order: label, receipt,
        /// expenditure, balance.
        /// </summary>
        private IEnumerable<string> GetPMTotals(IEnumerable<CashReportResponse> items,
                                                string totalLabel)
        {
            string digitsFormat = "{0:n2}";

            var saldo = items != null ? items.Sum(q => q.Saldo) : decimal.Zero;
            var p = items != null ? items.Sum(q => q.Prejemek) : decimal.Zero;
            var i = items != null ? items.Sum(q => q.Izdatek) : decimal.Zero;

            return new List<string> { totalLabel, string.Format(digitsFormat, p), string.Format(digitsFormat, i), string.Format(digitsFormat, saldo)};
        }

        /// <summary>
        /// The grand total sums every item passed in, which means only entries that have a subject.
        /// </summary>
        private PrintDocumentTable GetSubjectTable(IEnumerable<CashReportResponse> items)
        {
            var table = new PrintDocumentTable
            {
                IsFirstColumnTitle = false,
                Headers = GetSubjectDocumentHeaders(),
                Subtables = GetSubjectSubtables(items),
                Totals = GetSubjectTotals(items, Localizer.Loc.TotalAll, string.Empty)
            };

            return table;
        }

        /// <summary>
        /// Five columns; the detail rows and the total rows built below also have five cells.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetSubjectDocumentHeaders()
        {
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader {Name = Localizer.Loc.Code, Width = 2.0f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Subject, Width = 4.0f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Document, Width = 2.0f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Receipt, Width = 1.0f},
                new PrintDocumentTableHeader {Name = Localizer.Loc.Expenditure, Width = 1.0f, IsRightAlligned = true},
            };
        }

        /// <summary>
        /// One subtable per distinct payment method code; DistinctBy keeps the first item per code,
        /// so that item alone supplies the method's name and currency.
        /// </summary>
        private IEnumerable<PrintDocumentSubtable> GetSubjectSubtables(IEnumerable<CashReportResponse> items)
        {

            //distinct payment methods
            var pmItems =   items.DistinctBy(s=>s.acPayMethod).Select(q=> new PaymentMethod{ Id=q.acPayMethod, Name=q.NacinPlacNaziv, Currency=q.Currency});



            // Each method gets a note row, one part of its entries, and a subtotal row.
            var result = pmItems.Select(id => new PrintDocumentSubtable
            {
                Notes = GetSubjectSubtableNotes(id),
                Parts = GetSubjectSubtableParts(id, items),
                Totals = GetSubjectSubtableTotals(id, items)
            });

            return result;
        }

        /// <summary>
        /// Holds a payment method code with the name and currency copied from the first item
        /// carrying that code.
        /// </summary>
        public class PaymentMethod{
            public string Id{get;set;}
            public string Name{get;set;}
            public string Currency{get;set;}
        }

        /// <summary>
        /// The five note widths (2, 4, 2, 1, 1) match the header widths; the last two notes are
        /// empty fillers that keep the row aligned.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetSubjectSubtableNotes(PaymentMethod payMethod)
        {
            return new List<PrintDocumentNote>
            {
                 new PrintDocumentNote {Width = 2.0f, Name = Localizer.Loc.PaymentMethod},
                 new PrintDocumentNote {Width = 4.0f, Description = $"{payMethod.Id}  {payMethod.Name}", TitleBold=false},
                 new PrintDocumentNote {Width = 2.0f, Name = Localizer.Loc.Currency, Description=payMethod.Currency},
                 new PrintDocumentNote {Width = 1.0f},
                 new PrintDocumentNote {Width = 1.0f},
            };
        }

        /// <summary>
        /// One part per method, titled with the method name and filled only with items whose code
        /// matches.
        /// </summary>
        private IEnumerable<PrintDocumentSubtablePart> GetSubjectSubtableParts(PaymentMethod payMethod,
                                                                               IEnumerable<CashReportResponse> items)
        {
            return new List<PrintDocumentSubtablePart>
                                  {
                                      new PrintDocumentSubtablePart
                                      {
                                          Title = payMethod.Name,
                                          Data = GetSubjectSubtablePartData(items.Where(s=>s.acPayMethod==payMethod.Id)),
                                      }
                                  };
        }

        /// <summary>
        /// No aggregation here: each entry becomes its own row, in the incoming subject order.
        /// </summary>
        private IEnumerable<IEnumerable<string>> GetSubjectSubtablePartData(IEnumerable<CashReportResponse> items)
        {
            var data = new List<List<string>>();
            var digitsFormat = "{0:n2}";

            foreach (var item in items)
            {
                // The key goes through InvoiceHelper.FormatAcKey before printing; amounts use two
                // decimals.
                var newRow = new List<string>
                        {
                            InvoiceHelper.FormatAcKey(item.acKey),
                            item.acSubject,
                            item.acLinkDoc,
                            string.Format(digitsFormat, item.Prejemek),
                            string.Format(digitsFormat, item.Izdatek)
                        };

                data.Add(newRow);
            }

            return data;
        }

        /// <summary>
        /// Subtotal for one method: the label goes in the Code column and the method name in the
        /// Subject column.
        /// </summary>
        private IEnumerable<string> GetSubjectSubtableTotals(PaymentMethod payMethod, IEnumerable<CashReportResponse> items)
        {
            var paymethodList = items.Where(q => q.acPayMethod == payMethod.Id);

            return GetSubjectTotals(paymethodList,
                                    $"{Localizer.Loc.Total} {Localizer.Loc.PaymentMethod.ToLower()}", payMethod.Name);
        }

        /// <summary>
        /// The label and category fill the first two cells and the third cell is blank, so the two
        /// sums line up under Receipt and Expenditure; a null sequence yields zeros.
        /// </summary>
        private IEnumerable<string> GetSubjectTotals(IEnumerable<CashReportResponse> items,
                                                     string totalLabel, string totalCategory)
        {
            string digitsFormat = "{0:n2}";

            var p = items != null ? items.Sum(q => q.Prejemek) : decimal.Zero;
            var i = items != null ? items.Sum(q => q.Izdatek) : decimal.Zero;

            return new List<string>
            {
                totalLabel,
                totalCategory,
                string.Empty,
                string.Format(digitsFormat, p),
                string.Format(digitsFormat, i),
            };
        }  
        #endregion
    }
}
