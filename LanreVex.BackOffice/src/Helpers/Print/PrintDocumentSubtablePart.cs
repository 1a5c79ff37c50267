/*
 * Holds one titled block of rows, each row a sequence of cell strings, with its own totals and
 * border flags.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;

    public class PrintDocumentSubtablePart
    {
        /// <summary>
        /// By default rows get a bottom border and the text is not bold.
        /// </summary>
        public PrintDocumentSubtablePart()
        {
            this.IsBold = false;
            this.RowBottomBorder = true;
        }

        public string Title { get; set; }

        public IEnumerable<IEnumerable<string>> Data { get; set; }

        public IEnumerable<string> Totals { get; set; }

        public bool IsBold { get; set; }

        public bool TotalsBottomBorder { get; set; }

        public bool TotalsTopBorder { get; set; }

        public bool RowBottomBorder { get; set; }
    }
}
