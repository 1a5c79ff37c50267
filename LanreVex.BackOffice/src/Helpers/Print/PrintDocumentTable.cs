/*
 * Top-level table model: column headers, subtables, a Totals row and a MultiTotals set of rows,
 * plus border flags for the totals.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;

    public class PrintDocumentTable
    {
        public bool IsFirstColumnTitle { get; set; }

        public IEnumerable<PrintDocumentTableHeader> Headers { get; set; }

        public IEnumerable<PrintDocumentSubtable> Subtables { get; set; }

        public IEnumerable<string> Totals { get; set; }

        /// <summary>
        /// Each inner sequence is one totals row.
        /// </summary>
        public IEnumerable<IEnumerable<string>> MultiTotals { get; set; }

        public bool TotalsBottomBorder { get; set; }

        public bool TotalsTopBorder { get; set; }
    }
}
