/*
 * Turns a page of outstanding items into printable bytes in two layouts. The first lists one row
 * per entry, grouped by partner and then by linked document. The second shows one summed row per
 * linked document under each partner. Each public method first stores the report type, filter and
 * system parameters in instance fields, and GetNotes reads those fields to build the heading notes
 * that both layouts share, so they hold the values of the most recent call. The layout builders
 * assemble the descriptor, headers, nested subtables and total rows, and
 * PrintHelper.GetPrintedData renders the assembled data.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Only the 08p layout reads an entry's Phone, Contact, Doc and Note; both layouts read Account
    /// through GetNotes.
    /// </summary>
    public class OutstandingItemsReportService : IOutstandingItemsReportService
    {
        #region Fields

        /// <summary>
        /// Report type from the caller: exactly "open" selects the open-date label and the OpenI
        /// type text in GetNotes, and any other value selects the maturity-date label and OpenE.
        /// </summary>
        private string _type;
        /// <summary>
        /// Filter whose Date, Currency, SubjectId and Type are echoed into the heading notes; Type
        /// decides how the account notes are laid out.
        /// </summary>
        private OutstandingItemsFilterModel _filterModel;
        /// <summary>
        /// Only AcCompanyPrtTextA is read from these parameters, as the company line of the notes.
        /// </summary>
        private PaSysParams _sysParams;

        /// <summary>
        /// Supplies the display name printed as the user note.
        /// </summary>
        private readonly IAuthInfo _authInfo;

        #endregion

        #region Constructors

        public OutstandingItemsReportService(IAuthInfo authInfo)
        {
            _authInfo = authInfo;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the detailed layout from outstandingItems.Items only; the items are not sorted
        /// here, so partners appear in the order of their first entry in the page.
        /// </summary>
        public byte[] Get08pBytes(string type, OutstandingItemsFilterModel filterModel, PaSysParams sysParams, PagedResult<OutstandingItem> outstandingItems)
        {
            // These are set before GetNotes runs in the initializer below, because it reads the
            // fields rather than taking parameters.
            _type = type;
            _filterModel = filterModel;
            _sysParams = sysParams;

            // Subtables is a lazy LINQ projection that is evaluated when it is enumerated, while
            // the heading notes and table totals are computed here.
            var data = new PrintDocumentData
            {
                Descriptor = Get08pDescriptor(),
                Notes = GetNotes(outstandingItems.Items),
                Table = Get08pTable(outstandingItems.Items)
            };

            return PrintHelper.GetPrintedData(data);
        }

        /// <summary>
        /// Sorts by SubjectId before building the table, so partners print in ascending id order;
        /// GetNotes still gets the unsorted items, so the account notes keep page order.
        /// </summary>
        public byte[] Get32qBytes(string type, OutstandingItemsFilterModel filterModel, PaSysParams sysParams, PagedResult<OutstandingItem> outstandingItems)
        {
            _type = type;
            _filterModel = filterModel;
            _sysParams = sysParams;

            // The fields above must already be set, since GetNotes reads them.
            var data = new PrintDocumentData
            {
                Descriptor = Get32qDescriptor(),
                Notes = GetNotes(outstandingItems.Items),
                Table = Get32qTable(outstandingItems.Items.OrderBy(q => q.SubjectId))
            };

            return PrintHelper.GetPrintedData(data);
        }

        #endregion

        #region Private Methods 08p

        /// <summary>
        /// Matches the 32q descriptor except for Description.
        /// </summary>
        private PrintDocumentDescriptor Get08pDescriptor()
        {
            return new PrintDocumentDescriptor
            {
                ModuleLineWidth = 4,
                ModuleName = Loc.MoneyAndPayroll,
                DocumentName = Loc.OpenItems,
                Description = Loc.DetailedByDocument
            };
        }

        /// <summary>
        /// With IsFirstColumnTitle set, the ten headers face nine-cell entry rows and nine-cell
        /// document and partner totals, and only the table-wide total, built with
        /// addFirstEmptyColumn, has ten cells.
        /// </summary>
        private PrintDocumentTable Get08pTable(IEnumerable<OutstandingItem> items)
        {
            return new PrintDocumentTable
            {
                IsFirstColumnTitle = true,
                Headers = Get08pHeaders(),
                Subtables = Get08pSubtables(items),
                Totals = Get08pTableTotals(items),
                TotalsBottomBorder = true,
                TotalsTopBorder = true
            };
        }

        /// <summary>
        /// Widths add up to 10.0, the same as the three partner notes (3.6 + 3.1 + 3.3); the cells
        /// of each entry row follow these headers from Account onward.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> Get08pHeaders()
        {
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                {
                    Name = Loc.LinkDoc,
                    Width = 1.1f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Account,
                    Width = 0.6f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.CurrencyDateShort,
                    Width = 0.9f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Document,
                    Width = 1.1f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Date,
                    Width = 1.6f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Note,
                    Width = 1.5f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Debit,
                    Width = 0.9f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Credit,
                    Width = 0.9f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Balance,
                    Width = 0.9f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Currency,
                    Width = 0.5f,
                    IsRightAlligned = true
                }
            };
        }

        /// <summary>
        /// One subtable per distinct SubjectId in first-occurrence order; each helper receives the
        /// full item list and filters it by partner itself.
        /// </summary>
        private IEnumerable<PrintDocumentSubtable> Get08pSubtables(IEnumerable<OutstandingItem> items)
        {
            var subjects = items.Select(q => q.SubjectId).Distinct();

            return subjects.Select(id => new PrintDocumentSubtable
            {
                Notes = Get08pSubtableNotes(id, items),
                Parts = Get08pSubtableParts(id, items),
                Totals = Get08pSubtableTotals(id, items),
                TotalsTopBorder = true
            });
        }

        private IEnumerable<PrintDocumentNote> Get08pSubtableNotes(string subjectId, IEnumerable<OutstandingItem> items)
        {
            // Phone and contact come from the partner's first entry; the id came from these same
            // items, so a match is always found.
            var subject = items.FirstOrDefault(q => q.SubjectId == subjectId);

            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Width = 3.6f,
                    Name = Loc.Subject,
                    Description = subjectId
                },
                new PrintDocumentNote
                {
                    Width = 3.1f,
                    Name = Loc.Telefon,
                    Description = subject.Phone
                },
                new PrintDocumentNote
                {
                    Width = 3.3f,
                    Name = Loc.ContactPerson,
                    Description = subject.Contact
                }
            };
        }

        private IEnumerable<PrintDocumentSubtablePart> Get08pSubtableParts(string subjectId, IEnumerable<OutstandingItem> items)
        {
            // Linked documents are taken only from this partner's entries, and the rows and totals
            // below receive only this partner's entries, so a document shared by two partners
            // shows each partner's own entries under each of them.
            items = items.Where(q => q.SubjectId == subjectId);
            // Distinct keeps first-occurrence order, so documents print in the order their first
            // entry appears for this partner.
            var docs = items
                .Select(q => q.LinkDoc)
                .Distinct();

            return docs.Select(docId => new PrintDocumentSubtablePart
            {
                Title = docId,
                Data = Get08pSubtablePartData(docId, items),
                Totals = Get08pSubtablePartDataTotals(docId, items)
            });
        }

        /// <summary>
        /// Emits one row per entry of the document, in input order, without merging or sorting.
        /// </summary>
        private IEnumerable<IEnumerable<string>> Get08pSubtablePartData(string docId, IEnumerable<OutstandingItem> items)
        {
            // Filters on LinkDoc only; the caller passes only the partner's entries, see the note
            // on the linked documents above.
            var itemsOfDoc = items.Where(q => q.LinkDoc == docId);

            var rows = new List<List<string>>();

            foreach (var item in itemsOfDoc)
            {
                // A missing due date prints as an empty cell. The balance shows its absolute value
                // plus a side letter: -1234.5 gives "1,234.50 K" under an en-US culture, while a
                // zero or null balance gives "0.00" followed by a space and no letter.
                var row = new List<string>
                {
                    item.Account,
                    item.DateDue?.ToString(Loc.DateFormat) ?? string.Empty,
                    item.Doc,
                    item.Date.ToString(Loc.DateFormat),
                    item.Note,
                    string.Format("{0:n2}", item.Debit),
                    string.Format("{0:n2}", item.Credit),
                    $"{string.Format("{0:n2}", Math.Abs(item.Balance ?? 0))} {GetBalanceDesignatin(item.Balance)}",
                    item.Currency
                };

                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Receives items already narrowed to the partner by Get08pSubtableParts, so this total
        /// covers one partner's entries of one document.
        /// </summary>
        private IEnumerable<string> Get08pSubtablePartDataTotals(string docId, IEnumerable<OutstandingItem> items)
        {
            var itemsOfDoc = items.Where(q => q.LinkDoc == docId);

            return Get08pTotals(itemsOfDoc, Loc.TotalDocument);
        }

        /// <summary>
        /// Filters the full list by partner, giving the same entries as all of that partner's
        /// document parts together.
        /// </summary>
        private IEnumerable<string> Get08pSubtableTotals(string subjectId, IEnumerable<OutstandingItem> items)
        {
            var itemsOfSubject = items.Where(q => q.SubjectId == subjectId);

            return Get08pTotals(itemsOfSubject, Loc.TotalSubjectPdf);
        }

        /// <summary>
        /// Sums every entry of the page; the leading cell added by addFirstEmptyColumn makes the
        /// row ten cells wide to match the headers.
        /// </summary>
        private IEnumerable<string> Get08pTableTotals(IEnumerable<OutstandingItem> items)
        {
            return Get08pTotals(items, Loc.TotalAll, true);
        }

        /// <summary>
        /// Shared total row of the detailed layout; the label lands in the fourth cell, under the
        /// Date header once the title column is counted, and debit, credit and balance are summed
        /// over the given entries.
        /// </summary>
        private IEnumerable<string> Get08pTotals(IEnumerable<OutstandingItem> items, string totalLabel, bool addFirstEmptyColumn = false)
        {
            var totalDebit = items.Sum(q => q.Debit);
            var totalCredit = items.Sum(q => q.Credit);
            // Sum over nullable values skips nulls and returns 0 for an empty or all-null
            // sequence, so totalBalance is never null here.
            var totalBalance = items.Sum(q => q.Balance);

            // A zero total prints the upper-cased PrintEquals text instead of an amount, and a
            // total of 250 prints "250.00 D" under en-US. The currency cell holds the first
            // non-empty currency among the entries, so a mixed group shows only that one and an
            // empty group shows nothing.
            var data = new List<string>
            {
                string.Empty,
                string.Empty,
                string.Empty,
                totalLabel,
                string.Empty,
                string.Format("{0:n2}", totalDebit),
                string.Format("{0:n2}", totalCredit),
                totalBalance == 0 ? Loc.PrintEquals.ToUpper() : $"{string.Format("{0:n2}", Math.Abs(totalBalance ?? 0))} {GetBalanceDesignatin(totalBalance)}",
                items.FirstOrDefault(q => !string.IsNullOrEmpty(q.Currency))?.Currency ?? string.Empty
            };

            if (addFirstEmptyColumn)
            {
                // Prepending shifts the label and amounts one cell right, so they stay under the
                // same headers in a ten-cell row.
                data.Insert(0, string.Empty);
            }

            return data;
        }

        #endregion

        #region Private Methods 32q

        private PrintDocumentDescriptor Get32qDescriptor()
        {
            return new PrintDocumentDescriptor
            {
                ModuleLineWidth = 4,
                ModuleName = Loc.MoneyAndPayroll,
                DocumentName = Loc.OpenItems,
                Description = Loc.DetailedByDocumentWithValue
            };
        }

        /// <summary>
        /// Eight headers face seven-cell document rows and partner totals, and the table total gets
        /// the eighth cell; unlike the detailed layout, no bottom border is set on the totals.
        /// </summary>
        private PrintDocumentTable Get32qTable(IEnumerable<OutstandingItem> items)
        {
            return new PrintDocumentTable
            {
                IsFirstColumnTitle = true,
                Headers = Get32qHeaders(),
                Subtables = Get32qSubtables(items),
                Totals = Get32qTableTotals(items),
                TotalsTopBorder = true
            };
        }

        /// <summary>
        /// The cells of each document row follow these headers from LinkDoc onward.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> Get32qHeaders()
        {
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                {
                    Name = Loc.Partner,
                    Width = 1.8f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.LinkDoc,
                    Width = 1.2f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.DocumentDate,
                    Width = 1f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.DocumentDueDate,
                    Width = 1.9f
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Debit,
                    Width = 0.9f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Credit,
                    Width = 0.9f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Balance,
                    Width = 1f,
                    IsRightAlligned = true
                },
                new PrintDocumentTableHeader
                {
                    Name = Loc.Currency,
                    Width = 0.6f,
                    IsRightAlligned = true
                }
            };
        }

        /// <summary>
        /// One subtable per partner in sorted order; unlike the detailed layout there are no
        /// partner notes and no top border on the partner totals.
        /// </summary>
        private IEnumerable<PrintDocumentSubtable> Get32qSubtables(IEnumerable<OutstandingItem> items)
        {
            var subjects = items.Select(q => q.SubjectId).Distinct();

            return subjects.Select(id => new PrintDocumentSubtable
            {
                Parts = Get32qSubtableParts(id, items),
                Totals = Get32qSubtableTotals(id, items)
            });
        }

        /// <summary>
        /// Always a single part, titled with the partner id, that holds one row per linked document
        /// and has no part totals.
        /// </summary>
        private IEnumerable<PrintDocumentSubtablePart> Get32qSubtableParts(string subjectId, IEnumerable<OutstandingItem> items)
        {
            var part = new PrintDocumentSubtablePart
            {
                Title = subjectId,
                Data = Get32qSubtablePartData(subjectId, items)
            };

            return new List<PrintDocumentSubtablePart> { part };
        }

        private IEnumerable<IEnumerable<string>> Get32qSubtablePartData(string subjectId, IEnumerable<OutstandingItem> items)
        {
            // Narrowing to the partner first means the dates, sums and currency below use only
            // this partner's entries of each document.
            items = items.Where(q => q.SubjectId == subjectId);
            var docs = items
                .Select(q => q.LinkDoc)
                .Distinct();

            var rows = new List<List<string>>();

            foreach (var docId in docs)
            {
                // Date, due date and currency come from the first entry of the document among this
                // partner's entries. The document id came from these items, so FirstOrDefault
                // always finds a match here.
                var docDate = items.FirstOrDefault(q => q.LinkDoc == docId).Date;
                var docDueDate = items.FirstOrDefault(q => q.LinkDoc == docId).DateDue;
                // Debit, credit and balance are summed across this partner's entries with this
                // linked document.
                var debit = items.Where(q => q.LinkDoc == docId).Sum(q => q.Debit);
                var credit = items.Where(q => q.LinkDoc == docId).Sum(q => q.Credit);
                var balance = items.Where(q => q.LinkDoc == docId).Sum(q => q.Balance);
                // Currency is taken from the first entry even when it is empty, unlike the totals,
                // which skip empty currencies.
                var currency = items.FirstOrDefault(q => q.LinkDoc == docId).Currency;

                // Entries of one document with balances 100 and -40 give a row balance of "60.00
                // D" under en-US; a missing due date prints empty.
                var row = new List<string>
                {
                    docId,
                    docDate.ToString(Loc.DateFormat),
                    docDueDate?.ToString(Loc.DateFormat) ?? string.Empty,
                    string.Format("{0:n2}", debit),
                    string.Format("{0:n2}", credit),
                    $"{string.Format("{0:n2}", Math.Abs(balance ?? 0))} {GetBalanceDesignatin(balance)}",
                    currency
                };

                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Filters the full sorted list by partner; the label is TotalSubject here, whereas the
        /// detailed layout uses TotalSubjectPdf.
        /// </summary>
        private IEnumerable<string> Get32qSubtableTotals(string subjectId, IEnumerable<OutstandingItem> items)
        {
            var itemsOfSubject = items.Where(q => q.SubjectId == subjectId);

            return Get32qTotals(itemsOfSubject, Loc.TotalSubject);
        }

        private IEnumerable<string> Get32qTableTotals(IEnumerable<OutstandingItem> items)
        {
            return Get32qTotals(items, Loc.TotalAll, true);
        }

        /// <summary>
        /// Follows the rules of Get08pTotals but has two leading empty cells instead of three and
        /// no note cell, which places the label under the due-date header.
        /// </summary>
        private IEnumerable<string> Get32qTotals(IEnumerable<OutstandingItem> items, string totalLabel, bool addFirstEmptyColumn = false)
        {
            var totalDebit = items.Sum(q => q.Debit);
            var totalCredit = items.Sum(q => q.Credit);
            var totalBalance = items.Sum(q => q.Balance);

            var data = new List<string>
            {
                string.Empty,
                string.Empty,
                totalLabel,
                string.Format("{0:n2}", totalDebit),
                string.Format("{0:n2}", totalCredit),
                totalBalance == 0 ? Loc.PrintEquals.ToUpper() : $"{string.Format("{0:n2}", Math.Abs(totalBalance ?? 0))} {GetBalanceDesignatin(totalBalance)}",
                items.FirstOrDefault(q => !string.IsNullOrEmpty(q.Currency))?.Currency ?? string.Empty
            };

            if (addFirstEmptyColumn)
            {
                // Shifts the row one cell right so its cells stay under the same eight headers.
                data.Insert(0, string.Empty);
            }

            return data;
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Heading notes shared by both layouts; _filterModel and _sysParams must have been set by
        /// a public method first.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetNotes(IEnumerable<OutstandingItem> items)
        {
            var date = _filterModel.Date.ToString(Loc.DateFormat);
            var currency = _filterModel.Currency;
            // The comparison is exact and case-sensitive, so any other value, null included,
            // yields OpenE.
            var type = _type == "open" ? Loc.OpenI : Loc.OpenE;

            var notes = new List<PrintDocumentNote>
            {
                new PrintDocumentNote
                {
                    Name = Loc.Company,
                    Description = _sysParams.AcCompanyPrtTextA
                },
                new PrintDocumentNote
                {
                    Name = Loc.User,
                    Description = _authInfo.DisplayName()
                },
                new PrintDocumentNote
                {
                    Name = Loc.PrintoutDate,
                    Description = DateTime.Now.ToString(Loc.DateTimeFormat)
                },
                new PrintDocumentNote
                {
                    Name = _type == "open" ? Loc.OpenDate : Loc.DateOfMaturity,
                    Description = date
                },
                new PrintDocumentNote
                {
                    Name = Loc.Subject,
                    Description = _filterModel.SubjectId
                }
            };

            // Accounts are taken from the page's entries, not from the filter, in first-occurrence
            // order.
            var accounts = items.Select(s => s.Account).Distinct();

            // Type "0" gives one note with the accounts joined by a bare comma, such as "A,B". Any
            // other Type gives one numbered note per account, such as Account 1 with A and Account
            // 2 with B.
            if (_filterModel.Type == 0.ToString())
            {
                notes.Add(new PrintDocumentNote
                {
                    Name = Loc.Account,
                    Description = string.Join(",", accounts)
                });
            }
            else
            {
                var index = 1;
                foreach (var account in accounts)
                {
                    notes.Add(new PrintDocumentNote
                    {
                        Name = Loc.Account + " " + index,
                        Description = account
                    });

                    index++;
                }
            }

            notes.Add(new PrintDocumentNote
            {
                Name = Loc.Currency,
                Description = currency
            });

            // The status text is always OpenI whatever the report type; only the type note below
            // varies with _type.
            notes.Add(new PrintDocumentNote
            {
                Name = Loc.DocumentStatus,
                Description = Loc.OpenI
            });

            notes.Add(new PrintDocumentNote
            {
                Name = Loc.TypeItem,
                Description = type
            });

            return notes;
        }

        /// <summary>
        /// A positive balance gives "D", a negative one gives "K", and zero or null gives an empty
        /// string. Comparisons with a null nullable value are false, so null falls through both
        /// checks.
        /// </summary>
        private string GetBalanceDesignatin(decimal? balance)
        {
            if (balance > 0)
            {
                return "D";
            }

            if (balance < 0)
            {
                return "K";
            }

            return string.Empty;
        }

        #endregion
    }
}
