/*
 * Holds a single-part table: column headers, one PrintDocumentSubtablePart of rows and a totals
 * row of strings.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;

    public class PrintDocumentSimpleTable
    {
        public IEnumerable<PrintDocumentTableHeader> Headers { get; set; }

        public PrintDocumentSubtablePart Part { get; set; }

        public IEnumerable<string> Totals { get; set; }
    }
}
