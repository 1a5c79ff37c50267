/*
 * Builds a printable account-card report from a sequence of AccountCard rows and returns it as the
 * bytes produced by PrintHelper. GetBytes stores the filter and system parameters in fields, and
 * GetNotes reads them to fill the header notes. The rows are grouped by acSubject into one
 * subtable each. Every subtable, its part and the grand total each get a nine-cell totals row that
 * lines up with the nine column headers.
 */
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

using System;
using System.Collections.Generic;
using System.Linq;
using Authorization = LanreVex.BackOffice.Authorization;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class AccountCardReportService : IAccountCardReportService
    {
        /// <summary>
        /// Set on each GetBytes call and read by GetNotes, so they hold the arguments of the most
        /// recent call.
        /// </summary>
        private AccountCardFilterModel _filterModel;
        private PaSysParams _sysParams;

        private readonly Authorization.IAuthInfo _authInfo;

        public AccountCardReportService(Authorization.IAuthInfo authInfo)
        {
            _authInfo = authInfo;
        }

        /// <summary>
        /// The initializer runs GetDescriptor, GetNotes and GetTable in that order. The fields must
        /// be assigned first because GetNotes dereferences both of them.
        /// </summary>
        public byte[] GetBytes(AccountCardFilterModel filterModel, PaSysParams sysParams, IEnumerable<AccountCard> accountCardData)
        {
            _filterModel = filterModel;
            _sysParams = sysParams;

            return PrintHelper.GetPrintedData(new PrintDocumentData
            {
                Descriptor = GetDescriptor(),
                Notes = GetNotes(accountCardData),
                Table = GetTable(accountCardData)
            });
        }

        private PrintDocumentDescriptor GetDescriptor()
        {
            return new PrintDocumentDescriptor
            {
                ModuleLineWidth = 4f,
                ModuleName = Localizer.Loc.MoneyAndPayroll,
                DocumentName = Localizer.Loc.AccountCard
            };
        }

        private PrintDocumentTable GetTable(IEnumerable<AccountCard> items)
        {
            return new PrintDocumentTable
            {
                IsFirstColumnTitle = false,
                Headers = GetHeaders(),
                Subtables = GetSubtables(items),
                Totals = GetTableTotals(items)
            };
        }

        /// <summary>
        /// Nine columns whose order must match the cells built in GetSubtablePartData and
        /// GetTotals. The first Date column is the posting date (adDate) and the second is the
        /// document date (adDateDoc).
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetHeaders()
        {
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader { Name = Localizer.Loc.Key, Width = 1.5f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Date, Width = 1.0f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Account, Width = 0.87f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Subject, Width = 1.87f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Document, Width = 1.5f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Date, Width = 1.0f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.LinkDoc, Width = 1.5f },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Debit, Width = 0.87f, IsRightAlligned = true },
                new PrintDocumentTableHeader { Name = Localizer.Loc.Credit, Width = 0.87f, IsRightAlligned = true }
            };
        }

        /// <summary>
        /// Yields one subtable per distinct acSubject, in order of first appearance. The query is
        /// deferred, and each helper re-filters the full items sequence, so items is enumerated
        /// several times per subject.
        /// </summary>
        private IEnumerable<PrintDocumentSubtable> GetSubtables(IEnumerable<AccountCard> items)
        {
            return items.Select(q => q.acSubject)
                        .Distinct()
                        .Select(id => new PrintDocumentSubtable
                        {
                            Notes = GetSubtableNotes(id, items),
                            Parts = GetSubtableParts(id, items),
                            Totals = GetSubtableTotals(id, items)
                        });
        }

        private IEnumerable<PrintDocumentNote> GetSubtableNotes(string subjectId, IEnumerable<AccountCard> items)
        {
            // The currency note uses the first row for the subject. Because subjectId comes from
            // items, a match is normally present.
            AccountCard item = items.FirstOrDefault(q => q.acSubject == subjectId);

            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote { Width = 4f, Name = Localizer.Loc.Subject, Description = subjectId },
                new PrintDocumentNote { Width = 4f, Name = Localizer.Loc.Currency, Description = item.acCurrency }
            };
        }

        private IEnumerable<PrintDocumentSubtablePart> GetSubtableParts(string subjectId, IEnumerable<AccountCard> items)
        {
            // Filtering by one subject and then taking Distinct leaves exactly that subject, so
            // each subtable gets a single part titled with the subject id.
            return items.Where(q => q.acSubject == subjectId)
                        .Select(q => q.acSubject)
                        .Distinct()
                        .Select(s => new PrintDocumentSubtablePart
                        {
                            Title = s,
                            Data = GetSubtablePartData(s, items),
                            Totals = GetSubtablePartDataTotals(s, items)
                        });
        }

        private IEnumerable<IEnumerable<string>> GetSubtablePartData(string subjectId, IEnumerable<AccountCard> items)
        {
            IEnumerable<AccountCard> entities = items.Where(q => q.acSubject == subjectId);
            List<List<string>> data = new List<List<string>>();

            // Rows are sorted by acDoc as strings, not numbers, so "10" comes before "9".
            foreach (AccountCard entity in entities.OrderBy(o => o.acDoc))
            {
                // adDate must have a value, because .Value throws InvalidOperationException on
                // null. A missing document date prints as an empty cell instead. Amounts use "n2"
                // in the current culture, so under en-US 1234.5 prints as 1,234.50.
                List<string> dataItem = new List<string>
                {
                    entity.acKey,
                    entity.adDate.Value.ToString(Localizer.Loc.DateFormat),
                    entity.acAcct,
                    entity.acSubject,
                    entity.acDoc,
                    entity.adDateDoc?.ToString(Localizer.Loc.DateFormat) ?? string.Empty,
                    entity.acLinkDoc,
                    $"{entity.anValDebit:n2}",
                    $"{entity.anValCredit:n2}"
                };

                data.Add(dataItem);
            }

            return data;
        }

        /// <summary>
        /// Sums the same rows as GetSubtableTotals, so both rows show equal amounts and differ only
        /// in their label (InitialState versus Total).
        /// </summary>
        private IEnumerable<string> GetSubtablePartDataTotals(string subjectId, IEnumerable<AccountCard> items)
        {
            IEnumerable<AccountCard> entities = items.Where(q => q.acSubject == subjectId);
            return GetTotals(entities, Localizer.Loc.InitialState, false);
        }

        private IEnumerable<string> GetSubtableTotals(string subjectId, IEnumerable<AccountCard> items)
        {
            IEnumerable<AccountCard> entities = items.Where(q => q.acSubject == subjectId);
            return GetTotals(entities, Localizer.Loc.Total, false);
        }

        private IEnumerable<string> GetTableTotals(IEnumerable<AccountCard> items)
        {
            // Sums every row across all subjects, so it equals the sum of all the subtable totals.
            return GetTotals(items, Localizer.Loc.TotalAll, false);
        }

        private IEnumerable<string> GetTotals(IEnumerable<AccountCard> items, string labelName, bool addFirstEmptyColumn = true)
        {
            // Sum over decimal? skips null amounts and returns 0 when no values are present, so an
            // empty group prints 0.00 rather than an empty cell.
            decimal? debitTotal = items.Sum(q => q.anValDebit);
            decimal? creditTotal = items.Sum(q => q.anValCredit);

            // Six empty cells put the label under the LinkDoc column and the two sums under the
            // Debit and Credit columns.
            List<string> totals = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, labelName, $"{debitTotal:n2}", $"{creditTotal:n2}" };

            // This default gives ten cells, one more than the nine headers. The grand and
            // subtable totals pass false to stay at nine.
            if (addFirstEmptyColumn)
                totals.Insert(0, string.Empty);

            return totals;
        }

        /// <summary>
        /// Company text comes from the system parameters, and Account and Subject come from the
        /// filter as entered. The user name is taken from the injected auth info.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetNotes(IEnumerable<AccountCard> items)
        {
            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote { Name = Localizer.Loc.Company, Description = _sysParams.AcCompanyPrtTextA },
                new PrintDocumentNote { Name = Localizer.Loc.User, Description = _authInfo.DisplayName() },
                new PrintDocumentNote { Name = Localizer.Loc.PrintoutDate, Description = DateTime.Now.ToString(Localizer.Loc.DateTimeFormat) },
                new PrintDocumentNote { Name = Localizer.Loc.DateOfIssue, Description = DateTime.Now.ToString(Localizer.Loc.DateTimeFormat) },
                new PrintDocumentNote { Name = Localizer.Loc.Account, Description = _filterModel.Accounts },
                new PrintDocumentNote { Name = Localizer.Loc.Subject, Description = _filterModel.SubjectId },
                new PrintDocumentNote { Name = Localizer.Loc.InitialState, Description = Localizer.Loc.TrafficPerDay },
                new PrintDocumentNote { Name = Localizer.Loc.PrintoutByChartOfAccounts, Description = $"{Localizer.Loc.NewAccount} ({DateTime.Now.ToString(Localizer.Loc.DateFormat)})" },
                new PrintDocumentNote { Name = Localizer.Loc.TypeOfAmounts, Description = Localizer.Loc.PrimaryCurrency },
                new PrintDocumentNote { Name = Localizer.Loc.DocumentTypes, Description = string.Empty }
            };
        }
    }
}
