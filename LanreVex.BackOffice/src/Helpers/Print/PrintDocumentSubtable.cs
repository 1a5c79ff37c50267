/*
 * Groups notes, several row parts and a totals row inside a PrintDocumentTable, with two flags
 * choosing borders above and below that totals row.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;

    public class PrintDocumentSubtable
    {
        public IEnumerable<PrintDocumentNote> Notes { get; set; }

        public IEnumerable<PrintDocumentSubtablePart> Parts { get; set; }

        public IEnumerable<string> Totals { get; set; }

        public bool TotalsBottomBorder { get; set; }

        public bool TotalsTopBorder { get; set; }
    }
}
