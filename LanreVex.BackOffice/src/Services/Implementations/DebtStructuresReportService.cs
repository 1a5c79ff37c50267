/*
 * Renders a debt-structure aging report as printed bytes, in either a detail layout with one row
 * per subject or a summary layout with one row per type. Each public entry method stores the
 * filter model and system parameters in fields. It then builds a PrintDocumentData from a
 * descriptor, header notes and a table, and passes it to PrintHelper.GetPrintedData. Both layouts
 * share the descriptor, the notes and the grand-total row, and differ only in grouping key, first
 * column header and first cell. The amount columns are the due amount, five aging buckets and
 * their total, each summed and formatted to two decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class DebtStructuresReportService : IDebtStructuresReportService
    {
        #region [ - - - FIELDS - - - ]
        /// <summary>
        /// Assigned by GetDetailBytes and GetSummaryBytes before any helper runs;
        /// GetDetailsHeaders, GetSummaryHeaders and GetNotes read Status and CalcDate from it, so a
        /// helper reached without a prior entry call would dereference a null field.
        /// </summary>
        private DebtStructuresFilterModel _filterModel;
        /// <summary>
        /// Read only by GetNotes, for the company print text.
        /// </summary>
        private PaSysParams _sysParams;
        /// <summary>
        /// Supplies the display name printed in the User note.
        /// </summary>
        private readonly IAuthInfo _authInfo;
        #endregion

        public DebtStructuresReportService(IAuthInfo authInfo)
        {
            _authInfo = authInfo;
        }

        /// <summary>
        /// The fields are set first because the descriptor, notes and header helpers read them
        /// while the initializer below runs; the input sequence is enumerated several times (notes,
        /// subtables, totals), so it should be re-enumerable.
        /// </summary>
        public byte[] GetDetailBytes(DebtStructuresFilterModel filterModel, PaSysParams sysParams, IEnumerable<DebtStructureResponse> debtStructures)
        {
            _filterModel = filterModel;
            _sysParams = sysParams;

            // Initializer members run in order, Descriptor then Notes then Table; the subtables
            // inside Table are lazy LINQ queries, evaluated only when the printer enumerates them.
            return PrintHelper.GetPrintedData(new PrintDocumentData
            {
                Descriptor = GetDescriptor(),
                Notes = GetNotes(debtStructures),
                Table = GetDetailTable(debtStructures)
            });
        }

        private PrintDocumentTable GetDetailTable(IEnumerable<DebtStructureResponse> debtStructure)
        {
            // Totals are summed over the whole input regardless of grouping, so the totals row
            // equals the sum of all subtable rows.
            return new PrintDocumentTable
            {
                IsFirstColumnTitle = false,
                Headers = GetDetailsHeaders(),
                Subtables = GetDetailSubtables(debtStructure),
                Totals = GetTableTotals(debtStructure)

            };
        }

        private IEnumerable<PrintDocumentTableHeader> GetDetailsHeaders()
        {
            // A Status of exactly "1" selects the open-items caption; any other value, including
            // null, selects the due-items caption; GetSummaryHeaders and GetNotes use the same
            // rule, so header and note always agree.
            var outsItemHeaderCaption = _filterModel.Status == "1" ? Loc.OutsItemsOpen : Loc.OutsItemsDue;
            // Eight headers, matching the eight cells each row gets from GetDetailData and the
            // eight cells of the totals row.
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                    {Name = Loc.Subject, Width = 3},
                new PrintDocumentTableHeader
                    {Name = outsItemHeaderCaption, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromOneToSix, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromSevenToFourteen, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromFifteenToTwentynine, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromThirtyToFiftynine, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.AboveSixty, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.Total, Width = 1}
            };
        }

        private IEnumerable<PrintDocumentSubtable> GetDetailSubtables(IEnumerable<DebtStructureResponse> debtStructure)
        {
            // One subtable per distinct subject id, in first-seen order; rows with subjects A, B,
            // A give subtables A then B.
            return debtStructure.Select(q => q.SubjectId).Distinct()
                .Select(id => new PrintDocumentSubtable { Parts = GetDetailSubtableParts(id, debtStructure) });
        }

        private IEnumerable<PrintDocumentSubtablePart> GetDetailSubtableParts(string subjectId, IEnumerable<DebtStructureResponse> debtStructure)
        {
            // Filtering to one subject and taking distinct ids leaves that single id, so the
            // Select below yields exactly one part per subject.
            var documents = debtStructure.Where(q => q.SubjectId == subjectId).Select(q => q.SubjectId).Distinct();
            var items = debtStructure.Where(x => x.SubjectId == subjectId);

            // Detail parts turn the row bottom border off; summary parts leave RowBottomBorder at
            // its default.
            return documents.Select(docId => new PrintDocumentSubtablePart { Data = GetDetailData(items), RowBottomBorder = false });
        }

        private IEnumerable<IEnumerable<string>> GetDetailData(IEnumerable<DebtStructureResponse> debtStructure)
        {
            var result = new List<List<string>>();

            // The items passed in already share one subject, so this loop produces one group and
            // one row; a group is never empty, so FirstOrDefault returns an element. Two rows for
            // subject A with Due 100 and 50.25 give one row with Due "150.25".
            foreach (var group in debtStructure.GroupBy(x => x.SubjectId))
            {
                var item = new List<string>
                {
                    group.FirstOrDefault().SubjectName,
                    $"{group.Sum(x => x.Due):n2}",
                    $"{group.Sum(x => x.Period1Amt):n2}",
                    $"{group.Sum(x => x.Period2Amt):n2}",
                    $"{group.Sum(x => x.Period3Amt):n2}",
                    $"{group.Sum(x => x.Period4Amt):n2}",
                    $"{group.Sum(x => x.Period5Amt):n2}",
                    $"{group.Sum(x => x.PeriodSumAmt):n2}"
                };

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Builds the summary layout; fields are stored first for the same reason as in
        /// GetDetailBytes.
        /// </summary>
        public byte[] GetSummaryBytes(DebtStructuresFilterModel filterModel, PaSysParams sysParams, IEnumerable<DebtStructureResponse> debtStructures)
        {
            _filterModel = filterModel;
            _sysParams = sysParams;

            debtStructures.GroupBy(x => x.Type)
                .Select(x => new DebtStructureResponse()
                {
                    Type = x.Key,
                    Due = x.Sum(y => y.Due),
                    Period1Amt = x.Sum(y => y.Period1Amt),
                    Period2Amt = x.Sum(y => y.Period2Amt),
                    Period3Amt = x.Sum(y => y.Period3Amt),
                    Period4Amt = x.Sum(y => y.Period4Amt),
                    Period5Amt = x.Sum(y => y.Period5Amt),
                    PeriodSumAmt = x.Sum(y => y.PeriodSumAmt)
                });

            // The summary table groups the input rows by Type itself, in GetSummarySubtables and
            // GetSummaryData.
            return PrintHelper.GetPrintedData(new PrintDocumentData
            {
                Descriptor = GetDescriptor(),
                Notes = GetNotes(debtStructures),
                Table = GetSummaryTable(debtStructures),
            });
        }

        private PrintDocumentTable GetSummaryTable(IEnumerable<DebtStructureResponse> debtStructure)
        {
            return new PrintDocumentTable
            {
                IsFirstColumnTitle = false,
                Headers = GetSummaryHeaders(),
                Subtables = GetSummarySubtables(debtStructure),
                Totals = GetTableTotals(debtStructure)

            };
        }

        /// <summary>
        /// Same columns as the detail headers, except the first is the method column at width 1.2
        /// instead of the subject column at width 3.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetSummaryHeaders()
        {
            var outsItemHeaderCaption = _filterModel.Status == "1" ? Loc.OutsItemsOpen : Loc.OutsItemsDue;
            return new List<PrintDocumentTableHeader>
            {
                new PrintDocumentTableHeader
                    {Name = Loc.Method, Width = 1.2f},
                new PrintDocumentTableHeader
                    {Name = outsItemHeaderCaption, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromOneToSix, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromSevenToFourteen, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromFifteenToTwentynine, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.FromThirtyToFiftynine, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.AboveSixty, Width = 1},
                new PrintDocumentTableHeader
                    {Name = Loc.Total, Width = 1}
            };
        }

        private IEnumerable<PrintDocumentSubtable> GetSummarySubtables(IEnumerable<DebtStructureResponse> debtStructure)
        {
            // One subtable per distinct Type in first-seen order; a null Type forms its own key.
            return debtStructure.Select(q => q.Type).Distinct()
                .Select(type => new PrintDocumentSubtable { Parts = GetSummarySubtableParts(type, debtStructure) });
        }

        private IEnumerable<PrintDocumentSubtablePart> GetSummarySubtableParts(string type, IEnumerable<DebtStructureResponse> debtStructure)
        {
            // As in the detail layout, this leaves the single matching type, so each type gets
            // exactly one part.
            var documents = debtStructure.Where(q => q.Type == type).Select(q => q.Type).Distinct();
            var items = debtStructure.Where(x => x.Type == type);

            return documents.Select(docId => new PrintDocumentSubtablePart { Data = GetSummaryData(items) });
        }

        private IEnumerable<IEnumerable<string>> GetSummaryData(IEnumerable<DebtStructureResponse> debtStructure)
        {
            var result = new List<List<string>>();

            // One group per call because items share a type; its first cell is the Type text
            // itself.
            foreach (var group in debtStructure.GroupBy(x => x.Type))
            {
                var item = new List<string>
                {
                    group.FirstOrDefault().Type,
                    $"{group.Sum(x => x.Due):n2}",
                    $"{group.Sum(x => x.Period1Amt):n2}",
                    $"{group.Sum(x => x.Period2Amt):n2}",
                    $"{group.Sum(x => x.Period3Amt):n2}",
                    $"{group.Sum(x => x.Period4Amt):n2}",
                    $"{group.Sum(x => x.Period5Amt):n2}",
                    $"{group.Sum(x => x.PeriodSumAmt):n2}"
                };

                result.Add(item);
            }

            return result;
        }

        private PrintDocumentDescriptor GetDescriptor()
        {
            // 16 / 4f is float division, giving a line width of 4.0.
            return new PrintDocumentDescriptor
            {
                ModuleLineWidth = 16 / 4f,
                ModuleName = Loc.MoneyAndPayroll,
                DocumentName = Loc.PlanOfInflowsAndOutflows
            };
        }

        private IEnumerable<PrintDocumentNote> GetNotes(IEnumerable<DebtStructureResponse> debtStructures)
        {
            // The calculation date uses the localized date format, while the printout date below
            // uses the local clock at build time and the date-time format.
            var calcDate = _filterModel.CalcDate.ToString(Loc.DateFormat);
            var outsItemHeaderCaption = _filterModel.Status == "1" ? Loc.OutsItemsOpen : Loc.OutsItemsDue;

            // The DateDue, OutflowAccount and InflowAccount notes carry a name with no
            // description.
            return new List<PrintDocumentNote>
            {
                new PrintDocumentNote {Name = Loc.Company, Description = _sysParams.AcCompanyPrtTextA},
                new PrintDocumentNote {Name = Loc.User, Description = _authInfo.DisplayName()},
                new PrintDocumentNote {Name = Loc.PrintoutDate, Description = DateTime.Now.ToString(Loc.DateTimeFormat)},
                new PrintDocumentNote {Name = Loc.DateOfCalculation, Description = calcDate},
                new PrintDocumentNote {Name = Loc.DateDue},
                new PrintDocumentNote {Name = Loc.Status, Description = outsItemHeaderCaption},
                new PrintDocumentNote {Name = Loc.OutflowAccount},
                new PrintDocumentNote {Name = Loc.InflowAccount}
            };
        }


        private IEnumerable<string> GetTableTotals(IEnumerable<DebtStructureResponse> debtStructure)
        {
            // Passing false keeps eight cells aligned with the eight headers; true would prepend
            // an empty cell and give nine.
            return GetTotals(debtStructure, false);
        }

        private IEnumerable<string> GetTotals(IEnumerable<DebtStructureResponse> debtStructure, bool addFirstEmptyColumn)
        {
            // Each column is summed over the full input in its own pass, so the sequence is
            // enumerated seven times here.
            var dueAmount = debtStructure.Sum(q => q.Due);
            var period1Amt = debtStructure.Sum(q => q.Period1Amt);
            var period2Amt = debtStructure.Sum(q => q.Period2Amt);
            var period3Amt = debtStructure.Sum(q => q.Period3Amt);
            var period4Amt = debtStructure.Sum(q => q.Period4Amt);
            var period5Amt = debtStructure.Sum(q => q.Period5Amt);
            var periodSumAmt = debtStructure.Sum(q => q.PeriodSumAmt);

            // The n2 format uses the current culture, so 1234.5 prints as "1,234.50" under an
            // en-US culture.
            var result = new List<string>
            {
                Loc.Total,
                $"{dueAmount:n2}",
                $"{period1Amt:n2}",
                $"{period2Amt:n2}",
                $"{period3Amt:n2}",
                $"{period4Amt:n2}",
                $"{period5Amt:n2}",
                $"{periodSumAmt:n2}"
            };

            if (addFirstEmptyColumn)
            {
                // Inserting at index 0 shifts the Total label into the second cell.
                result.Insert(0, string.Empty);
            }

            return result;
        }
    }
}
